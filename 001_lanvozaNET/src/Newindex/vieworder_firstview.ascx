<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_firstview.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_firstview" %>
<asp:Literal id="fristview" runat="server"></asp:Literal>
