<%@ Control Language="c#" AutoEventWireup="false" Codebehind="search.ascx.cs" Inherits="lanvoza.NET.Newindex.search" %>
<asp:Button id="buttonsousuo" runat="server" Text="ËÑË÷"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
