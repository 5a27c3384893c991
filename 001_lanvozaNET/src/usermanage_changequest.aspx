<%@ Page language="c#" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_question" Src="~/Newindex/usermanage_changequest_question.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_oldanswer" Src="~/Newindex/usermanage_changequest_oldanswer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_newanswer" Src="~/Newindex/usermanage_changequest_newanswer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_click" Src="~/Newindex/usermanage_changequest_click.ascx" %>
<html><head></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<table><tr><td>密码问题</td><td><uc1:usermanage_changequest_question id="usermanage_changequest_question" runat="server"/></td></tr><tr><td>原答案</td><td><uc1:usermanage_changequest_oldanswer id="usermanage_changequest_oldanswer" runat="server"/></td></tr><tr><td>新答案</td><td><uc1:usermanage_changequest_newanswer id="usermanage_changequest_newanswer" runat="server"/></td></tr></table>
<uc1:usermanage_changequest_click id="usermanage_changequest_click" runat="server"/>
</form></body></html>
