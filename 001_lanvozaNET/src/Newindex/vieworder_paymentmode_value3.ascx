<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_value3.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_value3" %>
<asp:Literal id="value3" runat="server"></asp:Literal>
