<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_email.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_mail" %>
<asp:Literal id="mail" runat="server"></asp:Literal>
