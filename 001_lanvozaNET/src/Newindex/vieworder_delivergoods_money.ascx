<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_delivergoods_money1.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_delivergoods_money" %>
<asp:Literal id="money" runat="server"></asp:Literal>
