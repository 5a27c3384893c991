<%@ Page language="c#" Codebehind="lanvoza.NET.usermanage_viewgwc.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_viewgwc2" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_viewgwc" Src="~/Newindex/usermanage_viewgwc.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:Label id="id" runat="server" Visible="False"/>
<uc1:usermanage_viewgwc id="usermanage_viewgwc" runat="server"/></td></tr></table>
</form></body></html>
