<%@ Page language="c#" Codebehind="include_foot.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.include_foot" %>
