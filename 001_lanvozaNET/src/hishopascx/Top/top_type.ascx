<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top_type.ascx.cs" Inherits="lanvoza.NET.hishopascx.Top.top_type" %>
<asp:DataList id="DataList1" runat="server" RepeatDirection="Horizontal"><ItemTemplate><asp:HyperLink id="HyperLink1" runat="server"/></ItemTemplate><AlternatingItemTemplate><asp:HyperLink id="HyperLink2" runat="server"/></AlternatingItemTemplate></asp:DataList>
