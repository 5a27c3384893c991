<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Keyword" Src="../Newindex/System_Keyword.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Description" Src="../Newindex/System_Description.ascx" %><%@ Register TagPrefix="lanvoza" TagName="all_setpage" Src="../Newindex/all_setpage.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_keyword" Src="../Newindex/search_keyword.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_classtype" Src="../Newindex/search_classtype.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_bounk" Src="../Newindex/search_bounk.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search" Src="../Newindex/search.ascx" %><%@ Register TagPrefix="lanvoza" TagName="navigation_default" Src="../Newindex/navigation_default.ascx" %><%@ Register TagPrefix="lanvoza" TagName="viewgift_name" Src="../Newindex/viewgift_name.ascx" %><%@ Register TagPrefix="lanvoza" TagName="viewgift_images" Src="../Newindex/viewgift_images.ascx" %><%@ Register TagPrefix="lanvoza" TagName="viewgift_money" Src="../Newindex/viewgift_money.ascx" %><%@ Register TagPrefix="lanvoza" TagName="viewgift_inc" Src="../Newindex/viewgift_inc.ascx" %><%@ Register TagPrefix="lanvoza" TagName="viewgift_text" Src="../Newindex/viewgift_text.ascx" %><%@ Register TagPrefix="lanvoza" TagName="foot_help" Src="../Newindex/foot_help.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">

<lanvoza:System_Title id="System_Title" runat="server"/><lanvoza:System_Keyword id="System_Keyword" runat="server"/><lanvoza:System_Description id="System_Description" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<lanvoza:all_setpage id="all_setpage1" runat="server" type="1"/>
<a href="default.aspx">首页</a> | <a href="loggin.aspx">登录</a> | <a href="reguser.aspx">注册</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="faq.aspx">常见问题</a>
<lanvoza:search_keyword id="all_search_keyword" runat="server"/><lanvoza:search_classtype id="all_search_classtype" runat="server"/><lanvoza:search_bounk id="all_search_bounk" runat="server"/><lanvoza:search id="search" runat="server"/>
<hr>
<lanvoza:navigation_default id="navigation_default" runat="server"/>
<h3><lanvoza:viewgift_name id="viewgift_name" runat="server"/></h3><lanvoza:viewgift_images id="viewgift_images" runat="server"/><br><lanvoza:viewgift_money id="viewgift_money" runat="server"/><br><lanvoza:viewgift_inc id="viewgift_inc" runat="server"/><br><lanvoza:viewgift_text id="viewgift_text" runat="server"/>
<hr>
<lanvoza:foot_help id="foot_help" runat="server"/>
<lanvoza:all_setpage id="all_setpage4" runat="server" type="4"/>
</form></body>
</html>
