<%@ Control Language="c#" AutoEventWireup="false" Codebehind="speedreguser_err.ascx.cs" Inherits="lanvoza.NET.Newindex.speedreguser_err" %>
<asp:Literal id="err" runat="server"></asp:Literal>
