<%@ Page language="c#" Codebehind="paysend.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.paysend" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="paysend" Src="~/Newindex/paysend.ascx" %>
<html><head><meta http-equiv="Content-Type" content="text/html; charset=gb2312"></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:paysend id="paysend" runat="server"/>
</form></body></html>
