<%@ Page language="c#" Codebehind="findpass.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.findpass" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass_username" Src="~/Newindex/findpass_username.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass_err" Src="~/Newindex/findpass_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass_click" Src="~/Newindex/findpass_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><table id="step1" runat="server"><tr><td>ำรปงร๛ <uc1:findpass_username id="findpass_username" runat="server"/>
<uc1:findpass_err id="findpass_err" runat="server"/>
<uc1:findpass_click id="findpass_click" runat="server"/></td></tr></table></td></tr></table>
</form></body></html>
