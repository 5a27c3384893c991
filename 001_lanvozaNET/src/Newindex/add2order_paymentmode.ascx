<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_add2order_paymentmode.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_paymentmode" %>
<asp:RadioButtonList id="paymentmode" runat="server" AutoPostBack="True"></asp:RadioButtonList>
