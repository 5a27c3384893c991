<%@ Page language="c#" Codebehind="usermanage_info.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_info" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_name" Src="~/Newindex/reguser2_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_country" Src="~/Newindex/reguser2_country.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_address" Src="~/Newindex/reguser2_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_postalcode" Src="~/Newindex/reguser2_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_phone" Src="~/Newindex/reguser2_phone.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_mail" Src="~/Newindex/reguser2_mail.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_qq" Src="~/Newindex/reguser2_qq.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_msn" Src="~/Newindex/reguser2_msn.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_birthday" Src="~/Newindex/reguser2_birthday.ascx" %>
<%@ Register TagPrefix="uc1" TagName="reguser2_sex" Src="~/Newindex/reguser2_sex.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_info_click" Src="~/Newindex/usermanage_info_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><table><tr><td>姓名</td><td><uc1:reguser2_name id="reguser2_name" runat="server"/></td></tr><tr><td>地区</td><td><uc1:reguser2_country id="reguser2_country" runat="server"/></td></tr><tr><td>地址</td><td><uc1:reguser2_address id="reguser2_address" runat="server"/></td></tr><tr><td>邮编</td><td><uc1:reguser2_postalcode id="reguser2_postalcode" runat="server"/></td></tr><tr><td>电话</td><td><uc1:reguser2_phone id="reguser2_phone" runat="server"/></td></tr><tr><td>电子邮件</td><td><uc1:reguser2_mail id="reguser2_mail" runat="server"/></td></tr><tr><td>QQ</td><td><uc1:reguser2_qq id="reguser2_qq" runat="server"/></td></tr><tr><td>MSN</td><td><uc1:reguser2_msn id="reguser2_msn" runat="server"/></td></tr><tr><td>生日</td><td><uc1:reguser2_birthday id="reguser2_birthday" runat="server"/></td></tr><tr><td>性别</td><td><uc1:reguser2_sex id="reguser2_sex" runat="server"/></td></tr></table>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:usermanage_info_click id="usermanage_info_click" runat="server"/></td></tr></table>
</form></body></html>
