<%@ Page language="c#" Codebehind="usermanage_order_viewMessage.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_order_viewMessage" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<asp:Label id="biaoti" runat="server"/><br>
<asp:Label id="text" runat="server"/>
</form></body></html>
