<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_nowtype.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_nowtype" %>
<asp:Panel id="nowtype" runat="server"><asp:Image id="imagenowtype" runat="server" AlternateText="µ±Ç°Î»ÖÃ"/>
<table id="Goodstype" runat="server"><tr><td><%# thegoodstype %></td></tr></table><table id="Goodstype2" runat="server"><tr><td><%# thegoodstype2 %></td></tr></table><table id="Goodstype3" runat="server"><tr><td><%# thegoodstype3 %></td></tr></table>
</asp:Panel>
