<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_value2.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_value2" %>
<asp:Literal id="value2" runat="server"></asp:Literal>
