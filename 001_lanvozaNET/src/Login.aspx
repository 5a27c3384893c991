<%@ Page language="c#" Codebehind="Login.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Login" %>
<html><body><form id="Form1" method="post" runat="server">
<asp:TextBox id="username" runat="server" /> <asp:TextBox id="password" runat="server" TextMode="Password" /> <asp:Button id="Button1" runat="server" Text="Login" />
</form></body></html>
