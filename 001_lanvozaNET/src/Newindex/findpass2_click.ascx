<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_findpass2_answer.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass2_click" %>
<asp:Button id="next2" runat="server" Text="È·¶¨"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
