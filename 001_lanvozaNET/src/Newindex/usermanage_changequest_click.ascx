<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_changequest_click.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_changequest_click" %>
<asp:Button id="clickchangerequest" runat="server" Text="ÐÞ¸Ä"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
