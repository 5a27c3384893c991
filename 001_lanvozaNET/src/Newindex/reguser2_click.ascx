<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_click.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_click" %>
<asp:Button id="next2" runat="server" Text="È·¶¨"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
