<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_err.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_err" %>
<asp:Label id="err" runat="server"></asp:Label><asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
