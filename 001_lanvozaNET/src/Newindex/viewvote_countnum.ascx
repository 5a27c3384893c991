<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewvote_countnum.ascx.cs" Inherits="lanvoza.NET.Newindex.viewvote_countnum" %>
<asp:Literal id="countnum" runat="server"></asp:Literal>
