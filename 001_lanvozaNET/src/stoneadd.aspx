<%@ Page language="c#" Codebehind="stoneadd.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.stoneadd" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="stoneadd" Src="~/hishopascx/stoneadd.ascx" %>
<html><head><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><uc1:stoneadd id="Stoneadd1" runat="server"/></td></tr></table>
</form></body></html>
