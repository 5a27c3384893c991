<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_countmoney.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_countmoney" %>
<asp:Literal id="agentmoney" runat="server"></asp:Literal>
