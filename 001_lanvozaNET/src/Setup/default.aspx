<%@ Page language="c#" Codebehind="_default.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup._default" %>
<html><head><title>安装向导</title></head>
<body><form id="Form1" method="post" runat="server">
<table id="setup_1" runat="server"><tr><td>欢迎使用网上商店安装向导</td></tr></table>
<table id="setup_2" runat="server"><tr><td>
<asp:ImageButton id="Next" runat="server" AlternateText="下一步" />
<asp:ImageButton id="disaccord" runat="server" AlternateText="取消" />
</td></tr></table>
</form></body></html>
