<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_advance_click.cs" Inherits="lanvoza.NET.Newindex.usermanage_advance_click" %>
<asp:Button id="Button1" runat="server" Text="²éÑ¯"></asp:Button><asp:ImageButton id="ImageButton1" runat="server" Visible="False"></asp:ImageButton>
