<%@ Control Language="c#" AutoEventWireup="false" Codebehind="gwc_userid.ascx.cs" Inherits="lanvoza.NET.Newindex.gwc_userid" %>
<asp:Literal id="userid" runat="server"></asp:Literal>
