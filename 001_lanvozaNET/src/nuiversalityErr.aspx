<%@ Page language="c#" Codebehind="nuiversalityErr.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.nuiversalityErr" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><asp:Label id="Err" runat="server"/><br><asp:HyperLink id="url" runat="server"/></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
