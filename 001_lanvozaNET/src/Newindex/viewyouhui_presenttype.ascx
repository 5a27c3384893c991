<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_presenttype.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_presenttype" %>
<asp:Label id="Label5" runat="server"></asp:Label>
