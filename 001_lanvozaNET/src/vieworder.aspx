<%@ Page language="c#" Codebehind="lanvoza.NET.vieworder.cs" AutoEventWireup="false" Inherits="lanvoza.NET.vieworder" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_firstview" Src="~/Newindex/vieworder_firstview.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="~/Newindex/vieworder_orderid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_userid" Src="~/Newindex/vieworder_userid.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_datetime" Src="~/Newindex/vieworder_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_state" Src="~/Newindex/vieworder_state.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_goodscountmoney" Src="~/Newindex/vieworder_goodscountmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_customordermoney" Src="~/Newindex/vieworder_customordermoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_countmoney" Src="~/Newindex/vieworder_countmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_culturecountmoney" Src="~/Newindex/vieworder_culturecountmoney.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_customorder" Src="~/Newindex/vieworder_customorder.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_thetext" Src="~/Newindex/vieworder_thetext.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_deliverdate" Src="~/Newindex/vieworder_deliverdate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_security" Src="~/Newindex/vieworder_security.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_name" Src="~/Newindex/vieworder_fukuan_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_address" Src="~/Newindex/vieworder_fukuan_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_postalcode" Src="~/Newindex/vieworder_fukuan_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_tel" Src="~/Newindex/vieworder_fukuan_tel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_mail" Src="~/Newindex/vieworder_fukuan_mail.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_qq" Src="~/Newindex/vieworder_fukuan_qq.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_country" Src="~/Newindex/vieworder_fukuan_country.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_province" Src="~/Newindex/vieworder_fukuan_province.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_fukuan_city" Src="~/Newindex/vieworder_fukuan_city.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_name" Src="~/Newindex/vieworder_consignee_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_address" Src="~/Newindex/vieworder_consignee_address.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_postalcode" Src="~/Newindex/vieworder_consignee_postalcode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_tel" Src="~/Newindex/vieworder_consignee_tel.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_mail" Src="~/Newindex/vieworder_consignee_mail.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_consignee_qq" Src="~/Newindex/vieworder_consignee_qq.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentarea" Src="~/Newindex/vieworder_paymentarea.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_name" Src="~/Newindex/vieworder_delivergoods_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_time" Src="~/Newindex/vieworder_delivergoods_time.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_money" Src="~/Newindex/vieworder_delivergoods_money.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_delivergoods_text" Src="~/Newindex/vieworder_delivergoods_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_name" Src="~/Newindex/vieworder_paymentmode_name.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_money" Src="~/Newindex/vieworder_paymentmode_money.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_pic" Src="~/Newindex/vieworder_paymentmode_pic.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_text" Src="~/Newindex/vieworder_paymentmode_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_key1" Src="~/Newindex/vieworder_paymentmode_key1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_value1" Src="~/Newindex/vieworder_paymentmode_value1.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_key2" Src="~/Newindex/vieworder_paymentmode_key2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_value2" Src="~/Newindex/vieworder_paymentmode_value2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_key3" Src="~/Newindex/vieworder_paymentmode_key3.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_value3" Src="~/Newindex/vieworder_paymentmode_value3.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_key4" Src="~/Newindex/vieworder_paymentmode_key4.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_value4" Src="~/Newindex/vieworder_paymentmode_value4.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_paymentmode_online" Src="~/Newindex/vieworder_paymentmode_online.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="~/Newindex/gwc_order_list.ascx" %>
<%@ Register TagPrefix="uc1" TagName="System_Orderlist" Src="~/Newindex/System_Orderlist.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:Label id="id" runat="server" Visible="False"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<div id="firstview" runat="server"></div>
<uc1:vieworder_firstview id="vieworder_firstview" runat="server"/> <uc1:vieworder_orderid id="vieworder_orderid" runat="server"/> <uc1:vieworder_userid id="vieworder_userid" runat="server"/> <uc1:vieworder_datetime id="vieworder_datetime" runat="server"/> <uc1:vieworder_state id="vieworder_state" runat="server"/> <uc1:vieworder_goodscountmoney id="vieworder_goodscountmoney" runat="server"/> <uc1:vieworder_customordermoney id="vieworder_customordermoney" runat="server"/> <uc1:vieworder_countmoney id="vieworder_countmoney" runat="server"/> <uc1:vieworder_culturecountmoney id="vieworder_culturecountmoney" runat="server"/> <uc1:vieworder_customorder id="vieworder_customorder" runat="server"/> <uc1:vieworder_thetext id="vieworder_thetext" runat="server"/> <uc1:vieworder_deliverdate id="vieworder_deliverdate" runat="server"/> <uc1:vieworder_security id="vieworder_security" runat="server"/>
<uc1:vieworder_fukuan_name id="vieworder_fukuan_name" runat="server"/> <uc1:vieworder_fukuan_address id="vieworder_fukuan_address" runat="server"/> <uc1:vieworder_fukuan_postalcode id="vieworder_fukuan_postalcode" runat="server"/> <uc1:vieworder_fukuan_tel id="vieworder_fukuan_tel" runat="server"/> <uc1:vieworder_fukuan_mail id="vieworder_fukuan_mail" runat="server"/> <uc1:vieworder_fukuan_qq id="vieworder_fukuan_qq" runat="server"/> <uc1:vieworder_fukuan_country id="vieworder_fukuan_country" runat="server"/> <uc1:vieworder_fukuan_province id="vieworder_fukuan_province" runat="server"/> <uc1:vieworder_fukuan_city id="vieworder_fukuan_city" runat="server"/>
<uc1:vieworder_consignee_name id="vieworder_consignee_name" runat="server"/> <uc1:vieworder_consignee_address id="vieworder_consignee_address" runat="server"/> <uc1:vieworder_consignee_postalcode id="vieworder_consignee_postalcode" runat="server"/> <uc1:vieworder_consignee_tel id="vieworder_consignee_tel" runat="server"/> <uc1:vieworder_consignee_mail id="vieworder_consignee_mail" runat="server"/> <uc1:vieworder_consignee_qq id="vieworder_consignee_qq" runat="server"/>
<table id="paymentareatable" runat="server"><tr><td><asp:Label id="paymentareaErr" runat="server"/> <uc1:vieworder_paymentarea id="vieworder_paymentarea" runat="server"/></td></tr></table>
<table id="delivergoodstable" runat="server"><tr><td><asp:Label id="delivergoodsErr" runat="server"/> <uc1:vieworder_delivergoods_name id="vieworder_delivergoods_name" runat="server"/> <uc1:vieworder_delivergoods_time id="vieworder_delivergoods_time" runat="server"/> <uc1:vieworder_delivergoods_money id="vieworder_delivergoods_money" runat="server"/> <uc1:vieworder_delivergoods_text id="vieworder_delivergoods_text" runat="server"/></td></tr></table>
<table id="paymentmodetable" runat="server"><tr><td><asp:Label id="paymentmodeErr" runat="server"/> <uc1:vieworder_paymentmode_name id="vieworder_paymentmode_name" runat="server"/> <uc1:vieworder_paymentmode_money id="vieworder_paymentmode_money" runat="server"/></td></tr></table>
<table id="imagesTable" runat="server"><tr><td><uc1:vieworder_paymentmode_pic id="vieworder_paymentmode_pic" runat="server"/></td></tr></table>
<table id="texttable" runat="server"><tr><td><uc1:vieworder_paymentmode_text id="vieworder_paymentmode_text" runat="server"/></td></tr></table>
<table id="paymentmodexxTable" runat="server"><tr><td><uc1:vieworder_paymentmode_key1 id="vieworder_paymentmode_key1" runat="server"/> <uc1:vieworder_paymentmode_value1 id="vieworder_paymentmode_value1" runat="server"/> <uc1:vieworder_paymentmode_key2 id="vieworder_paymentmode_key2" runat="server"/> <uc1:vieworder_paymentmode_value2 id="vieworder_paymentmode_value2" runat="server"/> <uc1:vieworder_paymentmode_key3 id="vieworder_paymentmode_key3" runat="server"/> <uc1:vieworder_paymentmode_value3 id="vieworder_paymentmode_value3" runat="server"/> <uc1:vieworder_paymentmode_key4 id="vieworder_paymentmode_key4" runat="server"/> <uc1:vieworder_paymentmode_value4 id="vieworder_paymentmode_value4" runat="server"/></td></tr></table>
<table id="nowpaymentTable" runat="server"><tr><td><uc1:vieworder_paymentmode_online id="vieworder_paymentmode_online" runat="server"/> <div id="othenowpayment" runat="server"></div> <asp:Button id="isok" runat="server" Visible="False"/></td></tr></table>
<uc1:gwc_order_list id="gwc_order_list" runat="server"/>
<uc1:System_Orderlist id="system_Orderlist" runat="server"/></td></tr></table>
</form></body></html>
