<%@ Page language="c#" Codebehind="include_goodslist.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.include_goodslist" %>
<%@ Register TagPrefix="uc1" TagName="goods_listtype" Src="~/hishopascx/goods_listtype.ascx" %>
<html><head><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:goods_listtype id="Goods_listtype1" runat="server"/>
</form></body></html>
