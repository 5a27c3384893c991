<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_delivergoods.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_delivergoods" %>
<asp:RadioButtonList id="delivergoods" runat="server"></asp:RadioButtonList>
