<%@ Control Language="c#" AutoEventWireup="false" Codebehind="gwc_message.ascx.cs" Inherits="lanvoza.NET.Newindex.gwc_message" %>
<asp:Literal id="message" runat="server"></asp:Literal>
