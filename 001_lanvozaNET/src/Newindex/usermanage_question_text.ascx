<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_question_text.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_question_text" %>
<asp:TextBox id="sendRuestion" runat="server" TextMode="MultiLine"></asp:TextBox>
