<%@ Control Language="c#" AutoEventWireup="false" Codebehind="zhuanti.ascx.cs" Inherits="lanvoza.NET.hishopascx.ascx.zhuanti" %>
<asp:DataList id="DataList1" runat="server"><ItemTemplate><%# icon %><a href='viewhelp.aspx?type=1&id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# DataBinder.Eval(Container.DataItem,"name") %></a></ItemTemplate></asp:DataList>
