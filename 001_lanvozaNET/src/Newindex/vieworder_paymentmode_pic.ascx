<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_pic.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_pic" %>
<asp:HyperLink id="pic" runat="server"></asp:HyperLink>
