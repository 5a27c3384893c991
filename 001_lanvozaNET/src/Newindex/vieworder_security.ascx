<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_security.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_security" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
