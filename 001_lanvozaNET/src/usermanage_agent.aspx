<%@ Page language="c#" Codebehind="usermanage_agent.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_agent" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_link" Src="~/Newindex/usermanage_agent_link.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_nowagent" Src="~/Newindex/usermanage_agent_nowagent.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_count" Src="~/Newindex/usermanage_agent_count.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_zerocount" Src="~/Newindex/usermanage_agent_zerocount.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_twocount" Src="~/Newindex/usermanage_agent_twocount.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_threecount" Src="~/Newindex/usermanage_agent_threecount.ascx" %>
<%@ Register TagPrefix="uc1" TagName="System_SelectFromdate" Src="~/Newindex/System_SelectFromdate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="System_SelectTodate" Src="~/Newindex/System_SelectTodate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_selectdate_click" Src="~/Newindex/usermanage_agent_selectdate_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_countmoney" Src="~/Newindex/usermanage_agent_countmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_search_select" Src="~/Newindex/usermanage_agent_search_select.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_search_text" Src="~/Newindex/usermanage_agent_search_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_click" Src="~/Newindex/usermanage_agent_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_agent_list" Src="~/Newindex/usermanage_agent_list.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:usermanage_agent_link id="usermanage_agent_link" runat="server"/>
<uc1:usermanage_agent_nowagent id="usermanage_agent_nowagent" runat="server"/> <uc1:usermanage_agent_count id="usermanage_agent_count" runat="server"/> <uc1:usermanage_agent_zerocount id="usermanage_agent_zerocount" runat="server"/> <uc1:usermanage_agent_twocount id="usermanage_agent_twocount" runat="server"/> <uc1:usermanage_agent_threecount id="usermanage_agent_threecount" runat="server"/>
<uc1:System_SelectFromdate id="System_SelectFromdate" runat="server"/> <uc1:System_SelectTodate id="System_SelectTodate" runat="server"/> <uc1:usermanage_agent_selectdate_click id="usermanage_agent_selectdate_click" runat="server"/> <uc1:usermanage_agent_countmoney id="usermanage_agent_countmoney" runat="server"/>
<uc1:usermanage_agent_search_select id="usermanage_agent_search_select" runat="server"/> <uc1:usermanage_agent_search_text id="usermanage_agent_search_text" runat="server"/> <uc1:usermanage_agent_click id="usermanage_agent_click" runat="server"/>
<uc1:usermanage_agent_list id="usermanage_agent_list" runat="server"/></td></tr></table>
</form></body></html>
