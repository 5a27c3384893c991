<%@ Page language="c#" Codebehind="lanvoza.NET.viewyouhui.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewyouhui" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_name" Src="~/Newindex/viewyouhui_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_type" Src="~/Newindex/viewyouhui_type.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_datetime" Src="~/Newindex/viewyouhui_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_grade" Src="~/Newindex/viewyouhui_grade.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_area" Src="~/Newindex/viewyouhui_area.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_restrict" Src="~/Newindex/viewyouhui_restrict.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_presenttype" Src="~/Newindex/viewyouhui_presenttype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewyouhui_gift" Src="~/Newindex/viewyouhui_gift.ascx" %>
<html><head><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:viewyouhui_name id="viewyouhui_name" runat="server"/>
<uc1:viewyouhui_type id="viewyouhui_type" runat="server"/>
<uc1:viewyouhui_datetime id="viewyouhui_datetime" runat="server"/>
<uc1:viewyouhui_grade id="viewyouhui_grade" runat="server"/>
<uc1:viewyouhui_area id="viewyouhui_area" runat="server"/>
<uc1:viewyouhui_restrict id="viewyouhui_restrict" runat="server"/>
<uc1:viewyouhui_presenttype id="viewyouhui_presenttype" runat="server"/>
<uc1:viewyouhui_gift id="viewyouhui_gift" runat="server"/></td></tr></table>
</form></body></html>
