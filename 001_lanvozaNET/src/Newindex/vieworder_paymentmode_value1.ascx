<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_value1.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_value1" %>
<asp:Literal id="value1" runat="server"></asp:Literal>
