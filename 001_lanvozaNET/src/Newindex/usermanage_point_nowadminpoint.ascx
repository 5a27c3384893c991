<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_nowadminpoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_nowadminpoint" %>
<asp:Literal id="nowadminpoint" runat="server"></asp:Literal>
