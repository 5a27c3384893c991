<%@ Control Language="c#" AutoEventWireup="false" Codebehind="gwc_grade.ascx.cs" Inherits="lanvoza.NET.Newindex.gwc_grade" %>
<asp:Literal id="grade" runat="server"></asp:Literal>
