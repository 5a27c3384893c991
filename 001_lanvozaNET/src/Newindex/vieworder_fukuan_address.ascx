<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_address.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_address" %>
<asp:Literal id="address" runat="server"></asp:Literal>
