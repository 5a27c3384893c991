<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgift_money.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgift_money" %>
<asp:Literal id="money" runat="server"></asp:Literal>
