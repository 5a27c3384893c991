<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser_clicknext.cs" Inherits="lanvoza.NET.Newindex.reguser_clicknext" %>
<asp:Button id="next" runat="server" Text="ÏÂÒ»²½"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
