<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_vote_click.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_vote_click" %>
<asp:Button id="click" runat="server" Text="Ìá½»"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
