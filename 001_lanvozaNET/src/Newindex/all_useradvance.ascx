<%@ Control Language="c#" AutoEventWireup="false" Codebehind="all_useradvance.ascx.cs" Inherits="lanvoza.NET.Newindex.all_useradvance" %>
<asp:Literal id="advance" runat="server"></asp:Literal>
