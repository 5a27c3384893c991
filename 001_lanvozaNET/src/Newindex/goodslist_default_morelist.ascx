<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_goodslist_default_morelist.ascx.cs" Inherits="lanvoza.NET.Newindex.goodslist_default_morelist" %>
<asp:HyperLink id="HyperLink1" runat="server"></asp:HyperLink>
