<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top_icon.ascx.cs" Inherits="lanvoza.NET.hishopascx.Top.top_icon" %>
<a id="logourl" runat="server" href="~/default.aspx"><img id="Logo" runat="server" border="0"></a>
