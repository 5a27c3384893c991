<%@ Control Language="c#" AutoEventWireup="false" Codebehind="faq_title.ascx.cs" Inherits="lanvoza.NET.Newindex.faq_title" %>
<asp:Literal id="biaoti" runat="server"></asp:Literal>
