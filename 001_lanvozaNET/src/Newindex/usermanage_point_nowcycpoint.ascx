<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_nowcycpoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_nowcycpoint" %>
<asp:Literal id="nowcycpoint" runat="server"></asp:Literal>
