<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_info_click.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_info_click" %>
<asp:Button id="xiugai" runat="server" Text="ÐÞ¸Ä"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
