<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewtext_text.ascx.cs" Inherits="lanvoza.NET.Newindex.viewtext_text" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
