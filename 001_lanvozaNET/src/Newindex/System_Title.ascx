<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_Title.cs" Inherits="lanvoza.NET.Newindex.System_Title" %>
<asp:Literal id="title" runat="server"></asp:Literal>
