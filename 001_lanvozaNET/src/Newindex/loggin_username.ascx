<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loggin_username.cs" Inherits="lanvoza.NET.Newindex.loggin_username" %>
<asp:TextBox id="loginuserid" runat="server"></asp:TextBox>
