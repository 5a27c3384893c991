<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_err.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_err" %>
<asp:Label id="err" runat="server"></asp:Label>
