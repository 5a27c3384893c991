<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_postalcode.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_postalcode" %>
<asp:Literal id="postalcode" runat="server"></asp:Literal>
