<%@ Page language="c#" Codebehind="usermanage_changepass.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_changepass" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changepass_oldpass" Src="~/Newindex/usermanage_changepass_oldpass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changepass_newpass" Src="~/Newindex/usermanage_changepass_newpass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changepass_renewpass" Src="~/Newindex/usermanage_changepass_renewpass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changepass_click" Src="~/Newindex/usermanage_changepass_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_question" Src="~/Newindex/usermanage_changequest_question.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_oldanswer" Src="~/Newindex/usermanage_changequest_oldanswer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_newanswer" Src="~/Newindex/usermanage_changequest_newanswer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_changequest_click" Src="~/Newindex/usermanage_changequest_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:LinkButton id="ischangepass" runat="server"/> <asp:LinkButton id="ischangequest" runat="server"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<table id="changepass" runat="server"><tr><td><table><tr><td>原密码</td><td><uc1:usermanage_changepass_oldpass id="usermanage_changepass_oldpass" runat="server"/></td></tr><tr><td>新密码</td><td><uc1:usermanage_changepass_newpass id="usermanage_changepass_newpass" runat="server"/></td></tr><tr><td>确认新密码</td><td><uc1:usermanage_changepass_renewpass id="usermanage_changepass_renewpass" runat="server"/></td></tr></table>
<uc1:usermanage_changepass_click id="usermanage_changepass_click" runat="server"/></td></tr></table>
<table id="changerequest" runat="server"><tr><td><table><tr><td>密码问题</td><td><uc1:usermanage_changequest_question id="usermanage_changequest_question" runat="server"/></td></tr><tr><td>原答案</td><td><uc1:usermanage_changequest_oldanswer id="usermanage_changequest_oldanswer" runat="server"/></td></tr><tr><td>新答案</td><td><uc1:usermanage_changequest_newanswer id="usermanage_changequest_newanswer" runat="server"/></td></tr></table>
<uc1:usermanage_changequest_click id="usermanage_changequest_click" runat="server"/></td></tr></table></td></tr></table>
</form></body></html>
