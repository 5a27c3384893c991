<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_title" Src="../Newindex/usermanage_title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_err" Src="../Newindex/usermanage_err.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_getcard_list" Src="../Newindex/usermanage_getcard_list.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_getcard_regonline" Src="../Newindex/usermanage_getcard_regonline.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">

<lanvoza:System_Title id="System_Title" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<a href="default.aspx">首页</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="usermanage_order.aspx">我的订单</a>
<hr>
<table><tr><td valign="top"><lanvoza:usermanage_title id="usermanage_title" runat="server"/></td><td valign="top"><lanvoza:usermanage_err id="usermanage_err" runat="server"/>
<lanvoza:usermanage_getcard_list id="usermanage_getcard_list" runat="server"/>
<b>在线充值</b><lanvoza:usermanage_getcard_regonline id="usermanage_getcard_regonline" runat="server"/></td></tr></table>
</form></body>
</html>
