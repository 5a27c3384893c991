<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_value4.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_value4" %>
<asp:Literal id="value4" runat="server"></asp:Literal>
