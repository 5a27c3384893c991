<%@ Page language="c#" Codebehind="Vieworder_fahuo.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_fahuo" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_name" Src="../Newindex/vieworder_consignee_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_address" Src="../Newindex/vieworder_consignee_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_postalcode" Src="../Newindex/vieworder_consignee_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_tel" Src="../Newindex/vieworder_consignee_tel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_name" Src="../Newindex/vieworder_delivergoods_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="../Newindex/gwc_order_list.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
发货单 <asp:Literal id="orderid2" runat="server"></asp:Literal><br>
发货人 <asp:Literal id="fahuo_name" runat="server"></asp:Literal> 单位 <asp:Literal id="fahuo_danwei" runat="server"></asp:Literal><br>
地址 <asp:Literal id="fahuo_address" runat="server"></asp:Literal> 邮编 <asp:Literal id="fahuo_post" runat="server"></asp:Literal> 电话 <asp:Literal id="fahuo_tel" runat="server"></asp:Literal>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
<uc1:vieworder_consignee_name id="vieworder_consignee_name" runat="server"></uc1:vieworder_consignee_name> <uc1:vieworder_consignee_address id="vieworder_consignee_address" runat="server"></uc1:vieworder_consignee_address> <uc1:vieworder_consignee_postalcode id="vieworder_consignee_postalcode" runat="server"></uc1:vieworder_consignee_postalcode> <uc1:vieworder_consignee_tel id="vieworder_consignee_tel" runat="server"></uc1:vieworder_consignee_tel> <uc1:vieworder_delivergoods_name id="vieworder_delivergoods_name" runat="server"></uc1:vieworder_delivergoods_name>
<uc1:gwc_order_list id="gwc_order_list" runat="server"></uc1:gwc_order_list>
</form></body></html>
