<%@ Control Language="c#" AutoEventWireup="false" Codebehind="gwc_goodsnum.ascx.cs" Inherits="lanvoza.NET.Newindex.gwc_goodsnum" %>
<asp:Literal id="goodsnum" runat="server"></asp:Literal>
