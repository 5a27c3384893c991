<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agentview_search_click.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agentview_search_click" %>
<asp:Button id="Button1" runat="server" Text="ËÑË÷"></asp:Button><asp:ImageButton id="ImageButton1" runat="server" Visible="False"></asp:ImageButton>
