<%@ Page language="c#" Codebehind="speedlogin.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.speedlogin" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_username" Src="~/Newindex/loggin_username.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_password" Src="~/Newindex/loggin_password.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_verify" Src="~/Newindex/loggin_verify.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_err" Src="~/Newindex/loggin_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="loggin_click" Src="~/Newindex/loggin_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_userid" Src="~/Newindex/speedreguser_userid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_pass" Src="~/Newindex/speedreguser_pass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_repass" Src="~/Newindex/speedreguser_repass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_err" Src="~/Newindex/speedreguser_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_click" Src="~/Newindex/speedreguser_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="speedreguser_noreg_click" Src="~/Newindex/speedreguser_noreg_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td valign="top"><table><tr><td>用户名</td><td><uc1:loggin_username id="loggin_username" runat="server"/></td></tr><tr><td>密码</td><td><uc1:loggin_password id="loggin_password" runat="server"/></td></tr><tr><td>校验码</td><td><uc1:loggin_verify id="loggin_verify" runat="server"/></td></tr></table>
<uc1:loggin_err id="loggin_err" runat="server"/>
<uc1:loggin_click id="loggin_click" runat="server"/>
</td><td valign="top"><table><tr><td>用户名</td><td><uc1:speedreguser_userid id="speedreguser_userid" runat="server"/></td></tr><tr><td>密码</td><td><uc1:speedreguser_pass id="speedreguser_pass" runat="server"/></td></tr><tr><td>确认密码</td><td><uc1:speedreguser_repass id="speedreguser_repass" runat="server"/></td></tr></table>
<uc1:speedreguser_err id="speedreguser_err" runat="server"/>
<uc1:speedreguser_click id="speedreguser_click" runat="server"/> <uc1:speedreguser_noreg_click id="speedreguser_noreg_click" runat="server"/></td></tr></table>
</form></body></html>
