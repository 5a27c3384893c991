<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_point_verifyenddate.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_point_verifyenddate" %>
<asp:Literal id="verifyenddate" runat="server"></asp:Literal>
