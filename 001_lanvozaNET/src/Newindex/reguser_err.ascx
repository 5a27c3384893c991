<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser_err.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser_err" %>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><asp:Label id="Err" runat="server"></asp:Label>
