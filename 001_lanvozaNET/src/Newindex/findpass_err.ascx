<%@ Control Language="c#" AutoEventWireup="false" Codebehind="findpass_err.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass_err" %>
<asp:Label id="Err" runat="server"></asp:Label><asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
