<%@ Page language="c#" Codebehind="lanvoza.NET.usermanage_ordertemp.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_ordertemp2" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_ordertemp" Src="~/Newindex/usermanage_ordertemp.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:Label id="id" runat="server" Visible="False"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:usermanage_ordertemp id="usermanage_ordertemp" runat="server"/></td></tr></table>
</form></body></html>
