<%@ Page language="c#" Codebehind="defaultError.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.defaultError" %>
<html><head></head>
<body><form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server"/>
</form></body></html>
