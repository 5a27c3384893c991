<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_title" Src="../Newindex/usermanage_title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_err" Src="../Newindex/usermanage_err.ascx" %><%@ Register TagPrefix="lanvoza" TagName="add2order_paymentarea" Src="../Newindex/add2order_paymentarea.ascx" %><%@ Register TagPrefix="lanvoza" TagName="add2order_paymentmode" Src="../Newindex/add2order_paymentmode.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_advance_addadvance_money" Src="../Newindex/usermanage_advance_addadvance_money.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_advance_addadvance" Src="../Newindex/usermanage_advance_addadvance.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_advance_addadvance_list" Src="../Newindex/usermanage_advance_addadvance_list.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">

<lanvoza:System_Title id="System_Title" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<a href="default.aspx">首页</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="usermanage_order.aspx">我的订单</a>
<hr>
<table><tr><td valign="top"><lanvoza:usermanage_title id="usermanage_title" runat="server"/></td><td valign="top"><lanvoza:usermanage_err id="usermanage_err" runat="server"/>
<table><tr><td>支付区域</td><td><lanvoza:add2order_paymentarea id="add2order_paymentarea" runat="server"/></td></tr><tr><td>支付方式</td><td><lanvoza:add2order_paymentmode id="add2order_paymentmode" runat="server"/></td></tr><tr><td>金额</td><td><lanvoza:usermanage_advance_addadvance_money id="usermanage_advance_addadvance_money" runat="server"/></td></tr></table><lanvoza:usermanage_advance_addadvance id="usermanage_advance_addadvance" runat="server"/>
<lanvoza:usermanage_advance_addadvance_list id="usermanage_advance_addadvance_list" runat="server"/></td></tr></table>
</form></body>
</html>
