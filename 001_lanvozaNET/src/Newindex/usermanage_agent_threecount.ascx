<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_threecount.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_threecount" %>
<asp:Literal id="threecount" runat="server"></asp:Literal>
