<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgift_text.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgift_text" %>
<asp:Literal id="text" runat="server"></asp:Literal>
