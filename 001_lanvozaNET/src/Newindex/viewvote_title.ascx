<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewvote_title.ascx.cs" Inherits="lanvoza.NET.Newindex.viewvote_title" %>
<asp:Literal id="title" runat="server"></asp:Literal>
