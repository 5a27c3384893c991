<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_country.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_country" %>
<asp:Literal id="country" runat="server"></asp:Literal>
