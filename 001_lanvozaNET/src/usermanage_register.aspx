<%@ Page language="c#" Codebehind="lanvoza.NET.usermanage_register.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_register" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_register_text" Src="~/Newindex/usermanage_register_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_register_click" Src="~/Newindex/usermanage_register_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_register_list" Src="~/Newindex/usermanage_register_list.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:usermanage_register_text id="usermanage_register_text" runat="server"/>
<uc1:usermanage_register_click id="usermanage_register_click" runat="server"/>
<uc1:usermanage_register_list id="usermanage_register_list" runat="server"/>
</form></body></html>
