<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_zerocount.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_zerocount" %>
<asp:Literal id="zerocount" runat="server"></asp:Literal>
