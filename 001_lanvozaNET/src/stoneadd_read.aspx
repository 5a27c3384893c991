<%@ Page language="c#" Codebehind="stoneadd_read.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.stoneadd_read" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<html><head><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:TextBox id="TextBox1" runat="server" TextMode="MultiLine" Rows="15" Columns="80" ReadOnly="True"/><br><asp:Label id="Err" runat="server"/> <asp:Button id="next" runat="server" Text="同意"/> <asp:Button id="Button1" runat="server" Text="不同意"/></td></tr></table>
</form></body></html>
