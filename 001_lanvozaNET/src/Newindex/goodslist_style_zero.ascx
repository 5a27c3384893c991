<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_goodslist_style_zero.ascx.cs" Inherits="lanvoza.NET.Newindex.goodslist_style_zero" %>
<asp:DataList id="DataList1" runat="server" RepeatDirection="Horizontal"></asp:DataList>
