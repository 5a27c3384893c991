<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_email.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_mail" %>
<asp:Literal id="mail" runat="server"></asp:Literal>
