<%@ Page language="c#" Codebehind="reguser.cs" AutoEventWireup="false" Inherits="lanvoza.NET.reguser" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser_username" Src="~/Newindex/reguser_username.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser_err" Src="~/Newindex/reguser_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser_clicknext" Src="~/Newindex/reguser_clicknext.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td>ำรปงร๛ <uc1:reguser_username id="reguser_username" runat="server"/>
<uc1:reguser_err id="reguser_err" runat="server"/>
<uc1:reguser_clicknext id="reguser_clicknext" runat="server"/></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
