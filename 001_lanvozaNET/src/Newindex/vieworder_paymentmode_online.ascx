<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_paymentmode_online.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_paymentmode_online" %>
<asp:Literal id="otherlink" runat="server"></asp:Literal><asp:HyperLink id="link" runat="server"></asp:HyperLink>
