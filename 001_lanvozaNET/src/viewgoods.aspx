<%@ Page language="c#" Codebehind="lanvoza.NET.viewgoods.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewgoods" %>
<%@ Register TagPrefix="uc1" TagName="top" Src="~/hishopascx/top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass" Src="~/hishopascx/leftclass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_basic" Src="~/Newindex/viewgoods_basic.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_bigimage" Src="~/Newindex/viewgoods_bigimage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_blowup" Src="~/Newindex/viewgoods_blowup.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_attribute" Src="~/Newindex/viewgoods_attribute.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_expattribute" Src="~/Newindex/viewgoods_expattribute.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_expattribute_text" Src="~/Newindex/viewgoods_expattribute_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_text" Src="~/Newindex/viewgoods_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_userselect" Src="~/Newindex/viewgoods_userselect.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_add2gwc" Src="~/Newindex/viewgoods_add2gwc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_add2ordertemp" Src="~/Newindex/viewgoods_add2ordertemp.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_text2" Src="~/Newindex/viewgoods_text2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_moreimages" Src="~/Newindex/viewgoods_moreimages.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_gift" Src="~/Newindex/viewgoods_gift.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_moreview" Src="~/Newindex/viewgoods_moreview.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgwc_morebuy" Src="~/Newindex/viewgwc_morebuy.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_vote_star" Src="~/Newindex/viewgoods_vote_star.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_vote_text" Src="~/Newindex/viewgoods_vote_text.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_vote_err" Src="~/Newindex/viewgoods_vote_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_vote_click" Src="~/Newindex/viewgoods_vote_click.ascx" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_vote_list" Src="~/Newindex/viewgoods_vote_list.ascx" %>
<%@ Register TagPrefix="uc1" TagName="left" Src="~/hishopascx/left.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top id="Top1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td valign="top"><uc1:leftclass id="Leftclass1" runat="server"/></td><td valign="top"><uc1:viewgoods_basic id="viewgoods_basic" runat="server"/>
<asp:HyperLink id="fangdaimage" runat="server" Target="_blank">·Å´óÍ¼Æ¬</asp:HyperLink>
<uc1:viewgoods_bigimage id="viewgoods_bigimage" runat="server"/>
<uc1:viewgoods_blowup id="viewgoods_blowup" runat="server"/>
<uc1:viewgoods_attribute id="viewgoods_attribute" runat="server"/>
<uc1:viewgoods_expattribute id="viewgoods_expattribute" runat="server"/>
<uc1:viewgoods_expattribute_text id="viewgoods_expattribute_text" runat="server"/>
<uc1:viewgoods_text id="viewgoods_text" runat="server"/>
<uc1:viewgoods_userselect id="viewgoods_userselect" runat="server"/>
<uc1:viewgoods_add2gwc id="viewgoods_add2gwc" runat="server"/>
<uc1:viewgoods_add2ordertemp id="viewgoods_add2ordertemp" runat="server"/>
<uc1:viewgoods_text2 id="viewgoods_text2" runat="server"/>
<uc1:viewgoods_moreimages id="viewgoods_moreimages" runat="server"/>
<uc1:viewgoods_gift id="viewgoods_gift" runat="server"/>
<uc1:viewgoods_moreview id="viewgoods_moreview" runat="server"/>
<uc1:viewgwc_morebuy id="viewgwc_morebuy" runat="server"/>
<div id="DIV2" runat="server"><uc1:viewgoods_vote_star id="viewgoods_vote_star" runat="server"/> <uc1:viewgoods_vote_text id="viewgoods_vote_text" runat="server"/> <uc1:viewgoods_vote_err id="viewgoods_vote_err" runat="server"/> <uc1:viewgoods_vote_click id="viewgoods_vote_click" runat="server"/>
<uc1:viewgoods_vote_list id="viewgoods_vote_list" runat="server"/></div>
<uc1:left id="Left1" runat="server"/></td></tr></table>
</form></body></html>
