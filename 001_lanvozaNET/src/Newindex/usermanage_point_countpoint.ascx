<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_countpoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_countpoint" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
