<%@ Page language="c#" Codebehind="include_top.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.include_top" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="~/hishopascx/top.ascx" %>
<html><head><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top id="Top1" runat="server"/>
</form></body></html>
