<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_selectdate_click.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_selectdate_click" %>
<asp:Button id="Button1" runat="server" Text="Í³¼Æ"></asp:Button><asp:ImageButton id="ImageButton1" runat="server" Visible="False"></asp:ImageButton>
