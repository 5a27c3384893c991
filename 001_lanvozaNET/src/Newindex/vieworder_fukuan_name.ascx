<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_name.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_name" %>
<asp:Literal id="name" runat="server"></asp:Literal>
