<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_name.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_name" %>
<asp:Literal id="name" runat="server"></asp:Literal>
