<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_agent_search_select.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_agent_search_select" %>
<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList>
