<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_search_text.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_search_text" %>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
