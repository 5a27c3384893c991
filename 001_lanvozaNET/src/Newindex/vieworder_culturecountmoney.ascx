<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_culturecountmoney.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_culturecountmoney" %>
<asp:Literal id="culturecountmoney" runat="server"></asp:Literal>
