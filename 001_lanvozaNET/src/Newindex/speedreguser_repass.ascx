<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_repass.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_repass" %>
<asp:TextBox id="repass" runat="server" TextMode="Password"></asp:TextBox>
