<%@ Page language="c#" Codebehind="vieworder_all.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_all" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_userid" Src="../Newindex/vieworder_userid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_datetime" Src="../Newindex/vieworder_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_state" Src="../Newindex/vieworder_state.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_goodscountmoney" Src="../Newindex/vieworder_goodscountmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_countmoney" Src="../Newindex/vieworder_countmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_thetext" Src="../Newindex/vieworder_thetext.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_name" Src="../Newindex/vieworder_consignee_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_address" Src="../Newindex/vieworder_consignee_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_postalcode" Src="../Newindex/vieworder_consignee_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_tel" Src="../Newindex/vieworder_consignee_tel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentarea" Src="../Newindex/vieworder_paymentarea.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_name" Src="../Newindex/vieworder_delivergoods_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_name" Src="../Newindex/vieworder_paymentmode_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="../Newindex/gwc_order_list.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
<uc1:vieworder_userid id="vieworder_userid" runat="server"></uc1:vieworder_userid> <uc1:vieworder_datetime id="vieworder_datetime" runat="server"></uc1:vieworder_datetime> <uc1:vieworder_state id="vieworder_state" runat="server"></uc1:vieworder_state> <uc1:vieworder_goodscountmoney id="vieworder_goodscountmoney" runat="server"></uc1:vieworder_goodscountmoney> <uc1:vieworder_countmoney id="vieworder_countmoney" runat="server"></uc1:vieworder_countmoney> <uc1:vieworder_thetext id="vieworder_thetext" runat="server"></uc1:vieworder_thetext> <uc1:vieworder_consignee_name id="vieworder_consignee_name" runat="server"></uc1:vieworder_consignee_name> <uc1:vieworder_consignee_address id="vieworder_consignee_address" runat="server"></uc1:vieworder_consignee_address> <uc1:vieworder_consignee_postalcode id="vieworder_consignee_postalcode" runat="server"></uc1:vieworder_consignee_postalcode> <uc1:vieworder_consignee_tel id="vieworder_consignee_tel" runat="server"></uc1:vieworder_consignee_tel>
<table id="paymentareatable" runat="server"><tr><td><asp:Label id="paymentareaErr" runat="server"></asp:Label> <uc1:vieworder_paymentarea id="vieworder_paymentarea" runat="server"></uc1:vieworder_paymentarea></td></tr></table><table id="delivergoodstable" runat="server"><tr><td><asp:Label id="delivergoodsErr" runat="server"></asp:Label> <uc1:vieworder_delivergoods_name id="vieworder_delivergoods_name" runat="server"></uc1:vieworder_delivergoods_name></td></tr></table><table id="paymentmodetable" runat="server"><tr><td><asp:Label id="paymentmodeErr" runat="server"></asp:Label> <uc1:vieworder_paymentmode_name id="vieworder_paymentmode_name" runat="server"></uc1:vieworder_paymentmode_name></td></tr></table>
<uc1:gwc_order_list id="gwc_order_list" runat="server"></uc1:gwc_order_list>
</form></body></html>
