<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_advance_countmoney.cs" Inherits="lanvoza.NET.Newindex.usermanage_advance_countmoney" %>
<asp:Literal id="moneyfu" runat="server"></asp:Literal>
