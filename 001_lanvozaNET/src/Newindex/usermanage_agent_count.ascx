<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_count.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_count" %>
<asp:Literal id="count" runat="server"></asp:Literal>
