<%@ Control Language="c#" AutoEventWireup="false" Codebehind="hot.ascx.cs" Inherits="lanvoza.NET.Newindex.hot" %>
<asp:DataList id="listhot" runat="server"><ItemTemplate><%# icon %><a href='viewhelp.aspx?type=1&id=<%# DataBinder.Eval(Container.DataItem,"id") %>'><%# DataBinder.Eval(Container.DataItem,"name") %></a></ItemTemplate></asp:DataList>
