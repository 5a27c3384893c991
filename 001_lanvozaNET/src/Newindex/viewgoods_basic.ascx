<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_basic.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_basic" %>
<asp:Literal id="goodsname" runat="server"></asp:Literal>
