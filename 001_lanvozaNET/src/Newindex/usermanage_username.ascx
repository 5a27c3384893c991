<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_username.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_username" %>
<asp:Literal id="Username" runat="server"></asp:Literal>
