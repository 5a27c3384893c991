<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_link.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_link" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
