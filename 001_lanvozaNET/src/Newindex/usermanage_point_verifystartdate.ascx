<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_verifystartdate.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_verifystartdate" %>
<asp:Literal id="startdate" runat="server"></asp:Literal>
