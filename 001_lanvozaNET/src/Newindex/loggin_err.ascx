<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loggin_err.cs" Inherits="lanvoza.NET.Newindex.loggin_err" %>
<asp:Label id="Err" runat="server"></asp:Label>
