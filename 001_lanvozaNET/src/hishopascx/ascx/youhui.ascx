<%@ Control Language="c#" AutoEventWireup="false" Codebehind="youhui.ascx.cs" Inherits="lanvoza.NET.hishopascx.ascx.youhui" %>
<asp:DataList id="DataList1" runat="server"><ItemTemplate><%# icon %><asp:HyperLink id="hl1" runat="server"/></ItemTemplate></asp:DataList>
<asp:Repeater id="Repeater2" runat="server"/>
