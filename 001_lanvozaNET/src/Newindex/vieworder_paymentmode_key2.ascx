<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_key2.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_key2" %>
<asp:Literal id="key2" runat="server"></asp:Literal>
