<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agentview_search_text.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agentview_search_text" %>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
