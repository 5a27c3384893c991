<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_datetime.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_datetime" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
