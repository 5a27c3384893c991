<%@ Page language="c#" Codebehind="search.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.search" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="~/hishopascx/top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass" Src="~/hishopascx/leftclass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="goods_listtype" Src="~/hishopascx/goods_listtype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="left" Src="~/hishopascx/left.ascx" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="ThirdParty" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top id="Top1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td valign="top"><uc1:leftclass id="Leftclass1" runat="server"/></td><td valign="top">еепР <asp:DropDownList id="userorderbylist" runat="server" AutoPostBack="True"/><asp:DropDownList id="userdesclist" runat="server" AutoPostBack="True"/>
<asp:Label id="searchisnull" runat="server" Visible="False"/>
<uc1:goods_listtype id="Goods_listtype1" runat="server"/>
<webdiyer:AspNetPager id="AspNetPager1" runat="server"/>
<uc1:left id="Left1" runat="server"/></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
