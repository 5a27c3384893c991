<%@ Control Language="c#" AutoEventWireup="false" Codebehind="gwc_countmoney.ascx.cs" Inherits="lanvoza.NET.Newindex.gwc_countmoney" %>
<asp:Literal id="countmoney" runat="server"></asp:Literal>
