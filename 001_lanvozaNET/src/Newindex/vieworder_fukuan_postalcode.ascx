<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_postalcode.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_postalcode" %>
<asp:Literal id="postalcode" runat="server"></asp:Literal>
