<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_city.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_city" %>
<asp:Literal id="city" runat="server"></asp:Literal>
