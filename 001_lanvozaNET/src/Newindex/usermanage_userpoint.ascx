<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_userpoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_userpoint" %>
<asp:Literal id="userpoint" runat="server"></asp:Literal>
