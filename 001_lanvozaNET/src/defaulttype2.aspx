<%@ Page language="c#" Codebehind="defaulttype2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.defaulttype2" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="~/hishopascx/top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass" Src="~/hishopascx/leftclass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="left" Src="~/hishopascx/left.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right" Src="~/hishopascx/right.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top id="Top1" runat="server"/>
<table id="allpage" runat="server"><tr><td valign="top"><uc1:leftclass id="Leftclass1" runat="server"/></td><td valign="top"><div id="nogoods" runat="server"></div><uc1:left id="Left1" runat="server"/></td><td valign="top"><uc1:right id="Right1" runat="server"/></td></tr></table>

</form></body></html>
