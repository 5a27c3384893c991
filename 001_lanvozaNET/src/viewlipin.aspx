<%@ Page language="c#" Codebehind="lanvoza.NET.viewlipin.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewlipin" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewlipin_name" Src="~/Newindex/viewlipin_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_bigimage" Src="~/Newindex/viewgoods_bigimage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_blowup" Src="~/Newindex/viewgoods_blowup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_attribute" Src="~/Newindex/viewgoods_attribute.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_text" Src="~/Newindex/viewgoods_text.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><uc1:viewlipin_name id="viewlipin_name" runat="server"/>
<uc1:viewgoods_bigimage id="viewgoods_bigimage" runat="server"/>
<uc1:viewgoods_blowup id="viewgoods_blowup" runat="server"/>
<uc1:viewgoods_attribute id="viewgoods_attribute" runat="server"/>
<uc1:viewgoods_text id="viewgoods_text" runat="server"/></td></tr></table>
</form></body></html>
