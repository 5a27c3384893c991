<%@ Control Language="c#" AutoEventWireup="false" Codebehind="navigation_type3name.ascx.cs" Inherits="lanvoza.NET.Newindex.navigation_type3name" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
