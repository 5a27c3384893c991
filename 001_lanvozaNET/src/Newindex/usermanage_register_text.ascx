<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_register_text.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_register_text" %>
<asp:TextBox id="sendRuestion" runat="server" TextMode="MultiLine"></asp:TextBox>
