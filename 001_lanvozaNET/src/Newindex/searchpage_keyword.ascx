<%@ Control Language="c#" AutoEventWireup="false" Codebehind="searchpage_keyword.ascx.cs" Inherits="lanvoza.NET.Newindex.searchpage_keyword" %>
<asp:Literal id="key" runat="server"></asp:Literal>
