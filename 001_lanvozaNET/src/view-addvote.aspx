<%@ Page language="c#" Codebehind="lanvoza.NET.view_addvote.cs" AutoEventWireup="false" Inherits="lanvoza.NET.view_addvote" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewvote_title" Src="~/Newindex/viewvote_title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewvote_list" Src="~/Newindex/viewvote_list.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewvote_countnum" Src="~/Newindex/viewvote_countnum.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><uc1:viewvote_title id="viewvote_title" runat="server"/>
<uc1:viewvote_list id="viewvote_list" runat="server"/>
<uc1:viewvote_countnum id="viewvote_countnum" runat="server"/></td></tr></table>
</form></body></html>
