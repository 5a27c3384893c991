<%@ Page language="c#" Codebehind="findpass3.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.findpass3" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass3_newpass" Src="~/Newindex/findpass3_newpass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass3_returnlogin" Src="~/Newindex/findpass3_returnlogin.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><table id="step3" runat="server"><tr><td><uc1:findpass3_newpass id="findpass3_newpass" runat="server"/>
<uc1:findpass3_returnlogin id="findpass3_returnlogin" runat="server"/>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="loggin.aspx"/></td></tr></table></td></tr></table>
</form></body></html>
