<%@ Page language="c#" Codebehind="FAQ.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.theFAQ" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="faq_title" Src="~/Newindex/faq_title.ascx" %>
<%@ Register TagPrefix="uc1" TagName="faq" Src="~/Newindex/faq.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><uc1:faq_title id="faq_title" runat="server"/>
<uc1:faq id="faq" runat="server"/></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
