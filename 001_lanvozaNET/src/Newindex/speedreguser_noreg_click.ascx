<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_noreg_click.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_noreg_click" %>
<asp:Button id="click" runat="server" Text="Ìá½»"></asp:Button><asp:ImageButton id="imageclick" runat="server"></asp:ImageButton>
