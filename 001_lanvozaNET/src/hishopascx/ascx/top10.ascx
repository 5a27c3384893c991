<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top10.ascx.cs" Inherits="lanvoza.NET.hishopascx.ascx.top10" %>
<asp:Repeater id="Repeater1" runat="server"><ItemTemplate><asp:Literal id="literal1" runat="server"/> <a href='<%# DataBinder.Eval(Container.DataItem,"fanwei") %>'><asp:Literal id="goodsname" runat="server"/></a><br></ItemTemplate></asp:Repeater>
