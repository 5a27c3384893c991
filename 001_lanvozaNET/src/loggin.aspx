<%@ Page language="c#" Codebehind="loggin.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.loggin" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_username" Src="~/Newindex/loggin_username.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_password" Src="~/Newindex/loggin_password.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_verify" Src="~/Newindex/loggin_verify.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_err" Src="~/Newindex/loggin_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_click" Src="~/Newindex/loggin_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><table><tr><td>用户名</td><td><uc1:loggin_username id="loggin_username" runat="server"/></td></tr><tr><td>密码</td><td><uc1:loggin_password id="loggin_password" runat="server"/></td></tr><tr><td>校验码</td><td><uc1:loggin_verify id="loggin_verify" runat="server"/></td></tr></table>
<uc1:loggin_err id="loggin_err" runat="server"/>
<uc1:loggin_click id="loggin_click" runat="server"/>
<a href='reguser.aspx?returnurl=<%# Server.UrlEncode(returnurl) %>'>注册</a> <a href="findpass.aspx">忘记密码</a></td></tr></table>
</form></body></html>
