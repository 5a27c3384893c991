<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_text.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_text" %>
<asp:Literal id="text" runat="server"></asp:Literal>
