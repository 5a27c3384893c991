<%@ Control Language="c#" AutoEventWireup="false" Codebehind="findpass_click.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass_click" %>
<asp:Button id="next" runat="server" Text="ÏÂÒ»²½"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
