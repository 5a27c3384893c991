<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_add2order_paymentarea.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_paymentarea" %>
<asp:RadioButtonList id="paymentarea" runat="server" AutoPostBack="True"></asp:RadioButtonList>
