<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_nowcountpoint.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_nowcountpoint" %>
<asp:Literal id="nowcountpoint" runat="server"></asp:Literal>
