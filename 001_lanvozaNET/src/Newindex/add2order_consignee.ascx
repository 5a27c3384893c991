<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_consignee.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_consignee" %>
<asp:RadioButtonList id="consignee" runat="server" AutoPostBack="True"></asp:RadioButtonList>
