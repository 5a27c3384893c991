<%@ Page language="c#" Codebehind="include_left.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.include_left" %>
