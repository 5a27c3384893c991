<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_thetext.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_thetext" %>
<asp:Literal id="text" runat="server"></asp:Literal>
