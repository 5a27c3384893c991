<%@ Register TagPrefix="lanvoza" TagName="System_Title" Src="../Newindex/System_Title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Keyword" Src="../Newindex/System_Keyword.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Description" Src="../Newindex/System_Description.ascx" %><%@ Register TagPrefix="lanvoza" TagName="all_setpage" Src="../Newindex/all_setpage.ascx" %><%@ Register TagPrefix="lanvoza" TagName="navigation_default" Src="../Newindex/navigation_default.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_title" Src="../Newindex/usermanage_title.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_changepass_oldpass" Src="../Newindex/usermanage_changepass_oldpass.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_changepass_newpass" Src="../Newindex/usermanage_changepass_newpass.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_changepass_renewpass" Src="../Newindex/usermanage_changepass_renewpass.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_err" Src="../Newindex/usermanage_err.ascx" %><%@ Register TagPrefix="lanvoza" TagName="usermanage_changepass_click" Src="../Newindex/usermanage_changepass_click.ascx" %><%@ Register TagPrefix="lanvoza" TagName="foot_help" Src="../Newindex/foot_help.ascx" %><%@ Register TagPrefix="lanvoza" TagName="System_Style" Src="../Newindex/System_Style.ascx" %><%@ Page language="c#" %>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8">

<lanvoza:System_Title id="System_Title" runat="server"/><lanvoza:System_Keyword id="System_Keyword" runat="server"/><lanvoza:System_Description id="System_Description" runat="server"/>
</head>
<body><form id="Form1" method="post" runat="Server"><lanvoza:System_Style id='System_Style' runat='Server' />
<lanvoza:all_setpage id="all_setpage1" runat="server" type="1"/>
<a href="default.aspx">首页</a> | <a href="loggin.aspx">登录</a> | <a href="reguser.aspx">注册</a> | <a href="usermanage.aspx">会员中心</a> | <a href="viewgwc.aspx">购物车</a> | <a href="faq.aspx">常见问题</a>
<hr>
<lanvoza:navigation_default id="navigation_default" runat="server"/> &gt; <a href="usermanage.aspx">会员中心</a>
<table><tr><td valign="top"><lanvoza:usermanage_title id="usermanage_title" runat="server"/></td><td valign="top"><h3>修改密码</h3>原密码：<lanvoza:usermanage_changepass_oldpass id="usermanage_changepass_oldpass" runat="server"/><br>新密码：<lanvoza:usermanage_changepass_newpass id="usermanage_changepass_newpass" runat="server"/><br>确认新密码：<lanvoza:usermanage_changepass_renewpass id="usermanage_changepass_renewpass" runat="server"/><br><lanvoza:usermanage_err id="usermanage_err" runat="server"/><br><lanvoza:usermanage_changepass_click id="usermanage_changepass_click" runat="server"/> <a href="usermanage_changequest.aspx">修改密码提示问题</a></td></tr></table>
<hr>
<lanvoza:foot_help id="foot_help" runat="server"/>
<lanvoza:all_setpage id="all_setpage4" runat="server" type="4"/>
</form></body>
</html>
