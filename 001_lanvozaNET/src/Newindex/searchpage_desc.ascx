<%@ Control Language="c#" AutoEventWireup="false" Codebehind="searchpage_desc.ascx.cs" Inherits="lanvoza.NET.Newindex.searchpage_desc" %>
<asp:DropDownList id="userdesclist" runat="server" AutoPostBack="true"></asp:DropDownList>
