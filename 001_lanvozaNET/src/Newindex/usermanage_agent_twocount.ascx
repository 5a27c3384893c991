<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_twocount.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_twocount" %>
<asp:Literal id="twocount" runat="server"></asp:Literal>
