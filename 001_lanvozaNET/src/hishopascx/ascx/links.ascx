<%@ Control Language="c#" AutoEventWireup="false" Codebehind="links.ascx.cs" Inherits="lanvoza.NET.hishopascx.ascx.links" %>
<asp:DataList id="DataList1" runat="server"><ItemTemplate><asp:Label id="links" runat="server"/></ItemTemplate></asp:DataList>
