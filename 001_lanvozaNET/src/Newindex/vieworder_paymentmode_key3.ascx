<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_key3.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_key3" %>
<asp:Literal id="key3" runat="server"></asp:Literal>
