<%@ Page language="c#" Codebehind="usermanage_agentview.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_agentview" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agentview_search_select" Src="~/Newindex/usermanage_agentview_search_select.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agentview_search_text" Src="~/Newindex/usermanage_agentview_search_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agentview_search_click" Src="~/Newindex/usermanage_agentview_search_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agentview_list" Src="~/Newindex/usermanage_agentview_list.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:usermanage_agentview_search_select id="usermanage_agentview_search_select" runat="server"/> <uc1:usermanage_agentview_search_text id="usermanage_agentview_search_text" runat="server"/> <uc1:usermanage_agentview_search_click id="usermanage_agentview_search_click" runat="server"/>
<uc1:usermanage_agentview_list id="usermanage_agentview_list" runat="server"/></td></tr></table>
</form></body></html>
