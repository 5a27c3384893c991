<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_advance_addadvance.cs" Inherits="lanvoza.NET.Newindex.usermanage_advance_addadvance" %>
<asp:Button id="Button1" runat="server" Text="³äÖµ"></asp:Button><asp:ImageButton id="ImageButton1" runat="server" Visible="False"></asp:ImageButton>
