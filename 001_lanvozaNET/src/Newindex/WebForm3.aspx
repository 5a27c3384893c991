<%@ Page language="c#" Codebehind="WebForm3.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Newindex.WebForm3" %>
<%@ Register TagPrefix="lanvoza" TagName="goodslist_style1" Src="goodslist_style1.ascx" %>
<html><body><form id="Form1" method="post" runat="server"><lanvoza:goodslist_style1 id="Goodslist_style1" runat="server" /></form></body></html>
