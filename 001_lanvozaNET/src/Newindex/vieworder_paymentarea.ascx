<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentarea.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentarea" %>
<asp:Literal id="paymentarea" runat="server"></asp:Literal>
