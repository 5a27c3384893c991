<%@ Control Language="c#" AutoEventWireup="false" Codebehind="searchpage_title.ascx.cs" Inherits="lanvoza.NET.Newindex.searchpage_title" %>
<asp:Literal id="title" runat="server"></asp:Literal>
