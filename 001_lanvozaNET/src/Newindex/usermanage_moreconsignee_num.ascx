<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_moreconsignee_num.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_moreconsignee_num" %>
<asp:Literal id="num" runat="server"></asp:Literal>
