<%@ Page language="c#" Codebehind="setup_1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup.setup_1" %>
<html><head><title>安装向导 - 第一步 环境检查</title></head>
<body><form id="Form1" method="post" runat="server">
<asp:Label id="ERR" runat="server" /><br>
<asp:ImageButton id="Next" runat="server" AlternateText="下一步" />
</form></body></html>
