<%@ Control Language="c#" AutoEventWireup="false" Codebehind="search_first.ascx.cs" Inherits="lanvoza.NET.hishopascx.ascx.search_first" %>
<%@ Register TagPrefix="uc1" TagName="search_classtype" Src="~/Newindex/search_classtype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="search_bounk" Src="~/Newindex/search_bounk.ascx" %>
<asp:Panel id="Panel1" runat="server"><uc1:search_classtype id="all_search_classtype" runat="server"/><uc1:search_bounk id="all_search_bounk" runat="server"/></asp:Panel>
