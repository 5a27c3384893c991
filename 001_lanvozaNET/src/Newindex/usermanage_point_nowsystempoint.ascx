<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_nowsystempoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_nowsystempoint" %>
<asp:Literal id="nowsystempoint" runat="server"></asp:Literal>
