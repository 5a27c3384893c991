<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_province.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_province" %>
<asp:Literal id="province" runat="server"></asp:Literal>
