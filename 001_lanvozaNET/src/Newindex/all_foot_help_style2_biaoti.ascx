<%@ Control Language="c#" AutoEventWireup="false" Codebehind="all_foot_help_style2_biaoti.ascx.cs" Inherits="lanvoza.NET.Newindex.all_foot_help_style2_biaoti" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
