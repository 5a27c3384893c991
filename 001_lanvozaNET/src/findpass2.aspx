<%@ Page language="c#" Codebehind="findpass2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.findpass2" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass2_question" Src="~/Newindex/findpass2_question.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass2_answer" Src="~/Newindex/findpass2_answer.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass2_err" Src="~/Newindex/findpass2_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="findpass2_click" Src="~/Newindex/findpass2_click.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<table id="allpage" runat="server"><tr><td><table id="step2" runat="server"><tr><td>ÎÊÌâ <uc1:findpass2_question id="findpass2_question" runat="server"/><br>´ð°¸ <uc1:findpass2_answer id="findpass2_answer" runat="server"/>
<uc1:findpass2_err id="findpass2_err" runat="server"/>
<uc1:findpass2_click id="findpass2_click" runat="server"/></td></tr></table></td></tr></table>
</form></body></html>
