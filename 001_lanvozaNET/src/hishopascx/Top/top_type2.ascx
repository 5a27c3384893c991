<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top_type2.ascx.cs" Inherits="lanvoza.NET.hishopascx.Top.top_type2" %>
<asp:DataList id="DataList1" runat="server" RepeatDirection="Horizontal"><ItemTemplate><asp:HyperLink id="Hyperlink1" runat="server"/></ItemTemplate><AlternatingItemTemplate><asp:HyperLink id="Hyperlink2" runat="server"/></AlternatingItemTemplate></asp:DataList>
