<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_err.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_err" %>
<asp:Label id="Err" runat="server"></asp:Label>
