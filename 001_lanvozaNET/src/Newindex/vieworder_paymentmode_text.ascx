<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_text.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_text" %>
<asp:Literal id="text" runat="server"></asp:Literal>
