<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_address.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_address" %>
<asp:Literal id="address" runat="server"></asp:Literal>
