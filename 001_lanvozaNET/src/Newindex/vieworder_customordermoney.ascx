<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_customordermoney.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_customordermoney" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
