<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Keyword" Src="../Newindex/System_Keyword.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Description" Src="../Newindex/System_Description.ascx" %><%@ Register TagPrefix="lanvoza" TagName="top_stat" Src="../Newindex/top_stat.ascx" %><%@ Register TagPrefix="lanvoza" TagName="all_setpage" Src="../Newindex/all_setpage.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_keyword" Src="../Newindex/search_keyword.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_classtype" Src="../Newindex/search_classtype.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search_bounk" Src="../Newindex/search_bounk.ascx" %><%@ Register TagPrefix="lanvoza" TagName="search" Src="../Newindex/search.ascx" %><%@ Register TagPrefix="lanvoza" TagName="navigation_default" Src="../Newindex/navigation_default.ascx" %><%@ Register TagPrefix="lanvoza" TagName="all_top_type_tree" Src="../Newindex/all_top_type_tree.ascx" %><%@ Register TagPrefix="lanvoza" TagName="classlist" Src="../Newindex/classlist.ascx" %><%@ Register TagPrefix="lanvoza" TagName="vote" Src="../Newindex/vote.ascx" %><%@ Register TagPrefix="lanvoza" TagName="hot" Src="../Newindex/hot.ascx" %><%@ Register TagPrefix="lanvoza" TagName="ads" Src="../Newindex/ads.ascx" %><%@ Register TagPrefix="lanvoza" TagName="goodslist_default" Src="../Newindex/goodslist_default.ascx" %><%@ Register TagPrefix="lanvoza" TagName="goodslist_default_morelist" Src="../Newindex/goodslist_default_morelist.ascx" %><%@ Register TagPrefix="lanvoza" TagName="foot_help" Src="../Newindex/foot_help.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">

<lanvoza:System_Title id="System_Title" runat="server"/><lanvoza:System_Keyword id="System_Keyword" runat="server"/><lanvoza:System_Description id="System_Description" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<lanvoza:top_stat id="top_stat" runat="server"/>
<lanvoza:all_setpage id="all_setpage1" runat="server" type="1"/>
<a href="default.aspx">首页</a> | <a href="loggin.aspx">登录</a> | <a href="reguser.aspx">注册</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="faq.aspx">常见问题</a>
<lanvoza:search_keyword id="all_search_keyword" runat="server"/><lanvoza:search_classtype id="all_search_classtype" runat="server"/><lanvoza:search_bounk id="all_search_bounk" runat="server"/><lanvoza:search id="search" runat="server"/>
<hr>
<lanvoza:navigation_default id="navigation_default" runat="server"/>
<table width="100%"><tr>
<td valign="top" width="200"><lanvoza:all_top_type_tree id="all_top_type_tree" runat="server"/><br><lanvoza:classlist id="classlist" runat="server"/><br><lanvoza:vote id="vote" runat="server"/><br><lanvoza:hot id="hot" runat="server"/><br><lanvoza:ads id="ads1" runat="server" adstype="leftads1"/></td>
<td valign="top">
<h3>推荐商品</h3><lanvoza:goodslist_default id="goodslist_default_top" runat="server" listtype="top" listnum="8" rownum="4" liststyle="1"/><lanvoza:goodslist_default_morelist id="goodslist_default_morelist_top" runat="server" listtype="top" text="更多..."/>
<h3>最新商品</h3><lanvoza:goodslist_default id="goodslist_default_new" runat="server" listtype="new" listnum="8" rownum="4" liststyle="2"/><lanvoza:goodslist_default_morelist id="goodslist_default_morelist_new" runat="server" listtype="new" text="更多..."/>
<h3>热卖商品</h3><lanvoza:goodslist_default id="goodslist_default_hot" runat="server" listtype="hot" listnum="8" rownum="4" liststyle="3"/><lanvoza:goodslist_default_morelist id="goodslist_default_morelist_hot" runat="server" listtype="hot" text="更多..."/>
<h3>特价商品</h3><lanvoza:goodslist_default id="goodslist_default_adio" runat="server" listtype="adio" listnum="8" rownum="4" liststyle="4"/><lanvoza:goodslist_default_morelist id="goodslist_default_morelist_adio" runat="server" listtype="adio" text="更多..."/>
<h3>商品列表</h3><lanvoza:goodslist_default id="goodslist_default_list" runat="server" listtype="list" listnum="8" rownum="4" liststyle="5"/><lanvoza:goodslist_default_morelist id="goodslist_default_morelist_list" runat="server" listtype="list" text="更多..."/>

</td></tr></table>
<hr>
<lanvoza:foot_help id="foot_help" runat="server"/>
<lanvoza:all_setpage id="all_setpage4" runat="server" type="4"/>
</form></body>
</html>
