<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_nowagent.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_nowagent" %>
<asp:Literal id="nowagent" runat="server"></asp:Literal>
