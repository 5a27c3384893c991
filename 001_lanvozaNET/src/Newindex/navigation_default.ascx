<%@ Control Language="c#" AutoEventWireup="false" Codebehind="navigation_default.ascx.cs" Inherits="lanvoza.NET.Newindex.navigation_default" %>
<a href="default.aspx">Ê×Ò³</a>
