<%@ Page language="c#" Codebehind="setup_2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup.setup_2" %>
<html><head><title>安装向导 - 第二步 许可协议</title></head>
<body><form id="Form1" method="post" runat="server">
<asp:TextBox id="copyright" runat="server" TextMode="MultiLine" Rows="20" Columns="80" ReadOnly="True" /><br>
<asp:ImageButton id="agree" runat="server" AlternateText="同意" />
<asp:ImageButton id="noagree" runat="server" AlternateText="不同意" />
</form></body></html>
