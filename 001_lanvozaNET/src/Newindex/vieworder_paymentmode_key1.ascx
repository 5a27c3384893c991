<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_key1.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_key1" %>
<asp:Literal id="key1" runat="server"></asp:Literal>
