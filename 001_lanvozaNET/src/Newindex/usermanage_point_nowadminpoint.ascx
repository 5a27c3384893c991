<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_nowadminpoint.cs.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_nowadminpoint" %>
<asp:Literal id="nowadminpoint" runat="server"></asp:Literal>
