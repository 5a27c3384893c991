<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_key4.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_key4" %>
<asp:Literal id="key4" runat="server"></asp:Literal>
