<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agentview_search_select.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agentview_search_select" %>
<asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="goodsname">商品名称</asp:ListItem><asp:ListItem Value="goodsid">商品编号</asp:ListItem></asp:DropDownList>
