<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_orderid.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_orderid" %>
<asp:Literal id="orderid" runat="server"></asp:Literal>
