<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right.aspx.cs" Inherits="lanvoza.NET.right" %>
<%@ Register TagPrefix="uc1" TagName="ads" Src="~/Newindex/ads.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_vote" Src="right_vote.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_nowtype" Src="right_nowtype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_hot" Src="right_hot.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_top10" Src="right_top10.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_youhui" Src="right_youhui.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_zhuanti" Src="right_zhuanti.ascx" %>
<%@ Register TagPrefix="uc1" TagName="right_link" Src="right_link.ascx" %>
<uc1:right_nowtype id="Right_nowtype1" runat="server"/>
<uc1:ads id="ADS1" runat="server"/>
<uc1:right_hot id="Right_hot1" runat="server"/>
<uc1:ads id="ADS2" runat="server"/>
<uc1:right_top10 id="Right_top101" runat="server"/>
<uc1:ads id="ADS3" runat="server"/>
<uc1:right_vote id="Right_vote1" runat="server"/>
<uc1:ads id="ADS4" runat="server"/>
<uc1:right_youhui id="Right_youhui1" runat="server"/>
<uc1:ads id="ADS5" runat="server"/>
<uc1:right_zhuanti id="Right_zhuanti1" runat="server"/>
<uc1:ads id="ADS6" runat="server"/>
<uc1:right_link id="Right_link1" runat="server"/>
<uc1:ads id="ADS7" runat="server"/>
<uc1:ads id="ADS8" runat="server"/>
