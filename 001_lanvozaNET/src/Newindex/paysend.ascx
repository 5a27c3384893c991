<%@ Control Language="c#" AutoEventWireup="false" Codebehind="paysend.cs" Inherits="lanvoza.NET.Newindex.paysend" %>
<asp:Literal id="gotopay" runat="server"></asp:Literal>
