<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_findpass3_returnlogin.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass3_returnlogin" %>
<asp:HyperLink id="HyperLink1" runat="server"></asp:HyperLink>
