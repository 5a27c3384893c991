<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_add2gwc.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_add2gwc" %>
<asp:ImageButton id="add2gwc" runat="server" AlternateText="放入购物车"></asp:ImageButton>
