<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_tel.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_tel" %>
<asp:Literal id="tel" runat="server"></asp:Literal>
