<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_verifycyc.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_verifycyc" %>
<asp:Literal id="verifycyc" runat="server"></asp:Literal>
