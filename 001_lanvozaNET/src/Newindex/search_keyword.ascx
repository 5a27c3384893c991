<%@ Control Language="c#" AutoEventWireup="false" Codebehind="search_keyword.ascx.cs" Inherits="lanvoza.NET.Newindex.search_keyword" %>
<asp:TextBox id="wordkey" runat="server"></asp:TextBox>
