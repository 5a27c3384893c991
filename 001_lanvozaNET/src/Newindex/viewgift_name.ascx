<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgift_name.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgift_name" %>
<asp:Literal id="name" runat="server"></asp:Literal>
