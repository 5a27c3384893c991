<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_state.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_state" %>
<asp:Literal id="state" runat="server"></asp:Literal>
