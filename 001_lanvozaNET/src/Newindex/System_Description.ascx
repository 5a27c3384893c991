<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_Description.ascx.cs" Inherits="lanvoza.NET.Newindex.System_Description" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
