<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_name.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_name" %>
<asp:Literal id="name" runat="server"></asp:Literal>
