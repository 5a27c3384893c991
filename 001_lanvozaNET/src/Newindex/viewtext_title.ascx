<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewtext_title.ascx.cs" Inherits="lanvoza.NET.Newindex.viewtext_title" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
