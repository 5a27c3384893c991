<%@ Control Language="c#" AutoEventWireup="false" Codebehind="navigation_type2name.ascx.cs" Inherits="lanvoza.NET.Newindex.navigation_type2name" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
