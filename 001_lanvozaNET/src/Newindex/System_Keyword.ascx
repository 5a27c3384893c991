<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_Keyword.ascx.cs" Inherits="lanvoza.NET.Newindex.System_Keyword" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
