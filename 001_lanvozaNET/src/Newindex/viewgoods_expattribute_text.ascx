<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_expattribute_text.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_expattribute_text" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
