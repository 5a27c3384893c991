<%@ Control Language="c#" AutoEventWireup="false" Codebehind="leftclass_sousuo.ascx.cs" Inherits="lanvoza.NET.hishopascx.leftclass_sousuo" %>
<%@ Register TagPrefix="uc1" TagName="search_keyword" Src="~/Newindex/search_keyword.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search_classtype" Src="~/Newindex/search_classtype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search_bounk" Src="~/Newindex/search_bounk.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search" Src="~/Newindex/search.ascx" %>
<asp:Panel id="sousuo" runat="server"><asp:Image id="Imagesousuo" runat="server" AlternateText="ËÑË÷"/>
<uc1:search_keyword id="search_keyword" runat="server"/>
<asp:Panel id="Panel1" runat="server"><uc1:search_classtype id="search_classtype" runat="server"/> <uc1:search_bounk id="search_bounk" runat="server"/></asp:Panel>
<uc1:search id="Search1" runat="server"/> <img id="hint" runat="server"></asp:Panel>
