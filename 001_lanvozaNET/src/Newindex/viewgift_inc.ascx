<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgift_inc.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgift_inc" %>
<asp:Literal id="inc" runat="server"></asp:Literal>
