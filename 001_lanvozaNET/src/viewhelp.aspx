<%@ Page language="c#" Codebehind="lanvoza.NET.viewhelp.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewhelp" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewhelp" Src="~/Newindex/viewhelp.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewtext_title" Src="~/Newindex/viewtext_title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewtext_text" Src="~/Newindex/viewtext_text.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><uc1:viewhelp id="viewhelp" runat="server"/>
<uc1:viewtext_title id="viewtext_title" runat="server"/>
<uc1:viewtext_text id="viewtext_text" runat="server"/></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
