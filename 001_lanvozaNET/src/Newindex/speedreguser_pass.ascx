<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_pass.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_pass" %>
<asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox>
