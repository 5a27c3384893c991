<%@ Page language="c#" Codebehind="setup_3.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup.setup_3" %>
<html><head><title>安装向导 - 第三步 产品序列号</title></head>
<body><form id="Form1" method="post" runat="server">
版本: <asp:Label id="nowver" runat="server" /><br>
序列号: <asp:TextBox id="copyright" runat="server" Columns="80" /><br>
<asp:Label id="ERR" runat="server" /><br>
<asp:ImageButton id="agree" runat="server" AlternateText="下一步" />
</form></body></html>
