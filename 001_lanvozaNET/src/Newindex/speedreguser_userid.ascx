<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_userid.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_userid" %>
<asp:TextBox id="userid" runat="server"></asp:TextBox>
