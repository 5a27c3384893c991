<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_question_cilck.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_question_click" %>
<asp:Button id="addRuestion" runat="server" Text="Ìá½»"></asp:Button><asp:ImageButton id="ImageButton1" runat="server" Visible="False"></asp:ImageButton>
