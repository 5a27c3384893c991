<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_questionmessage.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_questionmessage" %>
<asp:Literal id="message" runat="server"></asp:Literal>
