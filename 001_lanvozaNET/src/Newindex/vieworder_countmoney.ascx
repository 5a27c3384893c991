<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_countmoney.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_countmoney" %>
<asp:Literal id="countmoney" runat="server"></asp:Literal>
