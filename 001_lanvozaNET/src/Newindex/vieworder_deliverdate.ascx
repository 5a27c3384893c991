<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_deliverdate.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_deliverdate" %>
<asp:Literal id="deliverdate" runat="server"></asp:Literal>
