<%@ Page language="c#" Codebehind="usermanage_moreconsignee.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_moreconsignee" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_num" Src="~/Newindex/usermanage_moreconsignee_num.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_list" Src="~/Newindex/usermanage_moreconsignee_list.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_name" Src="~/Newindex/usermanage_moreconsignee_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_address" Src="~/Newindex/usermanage_moreconsignee_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_postalcode" Src="~/Newindex/usermanage_moreconsignee_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_tel" Src="~/Newindex/usermanage_moreconsignee_tel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_mail" Src="~/Newindex/usermanage_moreconsignee_mail.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_moreconsignee_click" Src="~/Newindex/usermanage_moreconsignee_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:usermanage_moreconsignee_num id="usermanage_moreconsignee_num" runat="server"/>
<uc1:usermanage_moreconsignee_list id="usermanage_moreconsignee_list" runat="server"/>
<table id="changerequest" runat="server"><tr><td><table><tr><td>收货人</td><td><uc1:usermanage_moreconsignee_name id="usermanage_moreconsignee_name" runat="server"/></td></tr><tr><td>地址</td><td><uc1:usermanage_moreconsignee_address id="usermanage_moreconsignee_address" runat="server"/></td></tr><tr><td>邮编</td><td><uc1:usermanage_moreconsignee_postalcode id="usermanage_moreconsignee_postalcode" runat="server"/></td></tr><tr><td>电话</td><td><uc1:usermanage_moreconsignee_tel id="usermanage_moreconsignee_tel" runat="server"/></td></tr><tr><td>电子邮件</td><td><uc1:usermanage_moreconsignee_mail id="usermanage_moreconsignee_mail" runat="server"/></td></tr></table>
<uc1:usermanage_moreconsignee_click id="usermanage_moreconsignee_click" runat="server"/></td></tr></table></td></tr></table>
</form></body></html>
