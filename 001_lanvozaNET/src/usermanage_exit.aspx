<%@ Page language="c#" Codebehind="usermanage_exit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_exit" %>
