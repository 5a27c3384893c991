<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_click.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_click" %>
<asp:ImageButton id="imagereguser" runat="server"></asp:ImageButton><asp:Button id="reguser" runat="server" Text="зЂВс"></asp:Button>
