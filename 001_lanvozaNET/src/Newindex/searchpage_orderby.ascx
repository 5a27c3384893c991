<%@ Control Language="c#" AutoEventWireup="false" Codebehind="searchpage_orderby.ascx.cs" Inherits="lanvoza.NET.Newindex.searchpage_orderby" %>
<asp:DropDownList id="userorderbylist" runat="server" AutoPostBack="true"></asp:DropDownList>
