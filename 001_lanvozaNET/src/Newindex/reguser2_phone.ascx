<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_phone.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_phone" %>
<asp:TextBox id="phone" runat="server"></asp:TextBox>
