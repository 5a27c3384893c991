<%@ Page language="c#" Codebehind="WebForm4.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Newindex.WebForm4" %>
<html><body><form id="Form1" method="post" runat="server"><asp:TextBox id="TextBox1" runat="server" /><asp:Button id="Button1" runat="server" Text="OK" /></form></body></html>
