<%@ Page language="c#" Codebehind="lanvoza.NET.viewgwc.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewgwc" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgwc" Src="~/Newindex/viewgwc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgwc_morebuy" Src="~/Newindex/viewgwc_morebuy.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:viewgwc id="Viewgwc1" runat="server"/>
<uc1:viewgwc_morebuy id="viewgwc_morebuy" runat="server"/></td></tr></table>
</form></body></html>
