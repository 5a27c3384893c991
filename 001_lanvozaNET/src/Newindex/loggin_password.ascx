<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loggin_password.cs" Inherits="lanvoza.NET.Newindex.loggin_password" %>
<asp:TextBox id="loginpassword" runat="server" TextMode="Password"></asp:TextBox>
