<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_findpass3_newpass.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass3_newpass" %>
<asp:Literal id="newpass" runat="server"></asp:Literal>
