<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top.ascx.cs" Inherits="lanvoza.NET.hishopascx.top" %>
<%@ Register TagPrefix="uc1" TagName="ads" Src="~/Newindex/ads.ascx" %>
<%@ Register TagPrefix="uc1" TagName="top_icon" Src="Top/top_icon.ascx" %>
<%@ Register TagPrefix="uc1" TagName="top_type" Src="Top/top_type.ascx" %>
<%@ Register TagPrefix="uc1" TagName="top_type2" Src="Top/top_type2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="top_type3" Src="Top/top_type3.ascx" %>
<uc1:top_icon id="Top_icon1" runat="server"/> <uc1:ads id="All_ads1" runat="server"/>
<div id="DIV1" runat="server"><a href="~/reguser.aspx" runat="server"><img id="ICON_userreg" runat="server" alt="注册" border="0"></a> <a href="~/loggin.aspx" runat="server"><img id="ICON_userlogin" runat="server" alt="登录" border="0"></a> <a href="~/usermanage.aspx" runat="server"><img id="ICON_usermanage" runat="server" alt="会员中心" border="0"></a> <a href="~/usermanage_order.aspx" runat="server"><img id="ICON_orderseach" runat="server" alt="订单查询" border="0"></a> <a href="~/viewgwc.aspx" runat="server"><img id="ICON_viewgwc" runat="server" alt="购物车" border="0"></a> <a href="~/FAQ.aspx" runat="server"><img id="ICON_help" runat="server" alt="帮助" border="0"></a> <a id="stoneadd" runat="server" href="~/stoneadd.aspx"><img id="ICON_stone" runat="server" alt="加盟" border="0"></a></div>
<table id="goodstype" runat="server"><tr><td><uc1:top_type id="Top_type1" runat="server"/></td></tr></table>
<table id="goodstypeline" runat="server"><tr><td></td></tr></table>
<table id="goodstype2" runat="server"><tr><td><div id="DIV2" runat="server"><uc1:top_type2 id="Top_type21" runat="server"/></div></td></tr></table>
<table id="goodstype2line" runat="server"><tr><td></td></tr></table>
<table id="goodstype3" runat="server"><tr><td><div id="DIV3" runat="server"><uc1:top_type3 id="Top_type31" runat="server"/></div></td></tr></table>
<table id="goodstype3line" runat="server"><tr><td></td></tr></table>
<table id="adstong" runat="server"><tr><td><uc1:ads id="All_ads2" runat="server"/></td></tr></table>
<table id="topads2line" runat="server"><tr><td></td></tr></table>
