<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="paysend" Src="../Newindex/paysend.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312">

<lanvoza:System_Title id="System_Title" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<a href="default.aspx">首页</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="usermanage_order.aspx">我的订单</a>
<hr>
<lanvoza:paysend id="paysend" runat="server"/>
</form></body>
</html>
