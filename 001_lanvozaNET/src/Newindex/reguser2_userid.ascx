<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_userid.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_userid" %>
<asp:Literal id="userid" runat="server"></asp:Literal>
