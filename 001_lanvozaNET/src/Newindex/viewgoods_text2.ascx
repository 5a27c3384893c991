<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_text2.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_text2" %>
<asp:Literal id="text2" runat="server"></asp:Literal>
