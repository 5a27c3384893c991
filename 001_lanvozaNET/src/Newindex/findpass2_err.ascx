<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_findpass2_err.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass2_err" %>
<asp:Label id="err" runat="server"></asp:Label><asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
