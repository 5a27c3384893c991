<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_money.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_money" %>
<asp:Label id="Label1" runat="server"></asp:Label>
