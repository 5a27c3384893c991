<%@ Control Language="c#" AutoEventWireup="false" Codebehind="morestone.ascx.cs" Inherits="lanvoza.NET.hishopascx.morestone" %>
<%@ Register TagPrefix="uc1" TagName="Gwc_order_list_old" Src="Gwc_order_list_old.ascx" %>
<asp:Label id="Label1" runat="server"/>
<asp:DataList id="DataList1" runat="server"><ItemTemplate><a href='add2order.aspx?stoneid=<%# DataBinder.Eval(Container.DataItem,"stoneid") %>'><%# DataBinder.Eval(Container.DataItem,"stonename") %></a></ItemTemplate></asp:DataList>
<uc1:Gwc_order_list_old id="Gwc_order_list1" runat="server"/>
