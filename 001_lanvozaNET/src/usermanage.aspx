<%@ Page language="c#" Codebehind="usermanage.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_username" Src="~/Newindex/usermanage_username.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_userpoint" Src="~/Newindex/usermanage_userpoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="all_useradvance" Src="~/Newindex/all_useradvance.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_questionmessage" Src="~/Newindex/usermanage_questionmessage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_title" Src="~/Newindex/usermanage_title.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:Label id="id" runat="server" Visible="False"/><asp:Label id="Err" runat="server"/>
<uc1:usermanage_username id="usermanage_username" runat="server"/> <uc1:usermanage_userpoint id="usermanage_userpoint" runat="server"/> <uc1:all_useradvance id="all_useradvance" runat="server"/> <uc1:usermanage_questionmessage id="usermanage_questionmessage" runat="server"/>
<uc1:usermanage_title id="usermanage_title" runat="server"/>
<a id="usermanage_info" runat="server" href="usermanage_info.aspx">个人资料</a> <a id="moruser" runat="server" href="usermanage_moreconsignee.aspx">收货地址</a> <a id="advance" runat="server" href="usermanage_advance.aspx">预付款</a></td></tr></table>
</form></body></html>
