<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_tel.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_tel" %>
<asp:Literal id="tel" runat="server"></asp:Literal>
