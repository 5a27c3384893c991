<%@ Control Language="c#" AutoEventWireup="false" Codebehind="navigation_typename.ascx.cs" Inherits="lanvoza.NET.Newindex.navigation_typename" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
