<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_orderdatetime.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_orderdatetime" %>
<asp:Literal id="orderdatetime" runat="server"></asp:Literal>
