<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_moreconsignee_tel.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_moreconsignee_tel" %>
<asp:TextBox id="tel" runat="server"></asp:TextBox>
