<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loggin_click.cs" Inherits="lanvoza.NET.Newindex.loggin_click" %>
<asp:Button id="loggin" runat="server" Text="µÇÂ¼"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
