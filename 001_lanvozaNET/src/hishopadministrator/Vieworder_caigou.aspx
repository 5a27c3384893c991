<%@ Page language="c#" Codebehind="Vieworder_caigou.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_caigou" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_datetime" Src="../Newindex/vieworder_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="../Newindex/gwc_order_list.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
²É¹ºµ¥ <asp:Literal id="orderid2" runat="server"></asp:Literal>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
<uc1:vieworder_datetime id="vieworder_datetime" runat="server"></uc1:vieworder_datetime>
<uc1:gwc_order_list id="gwc_order_list" runat="server"></uc1:gwc_order_list>
</form></body></html>
