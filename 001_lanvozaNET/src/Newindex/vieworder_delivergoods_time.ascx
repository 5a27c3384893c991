<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_delipergoods_time.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_delivergoods_time" %>
<asp:Literal id="time" runat="server"></asp:Literal>
