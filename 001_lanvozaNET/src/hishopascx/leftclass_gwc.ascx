<%@ Control Language="c#" AutoEventWireup="false" Codebehind="leftclass_gwc.ascx.cs" Inherits="lanvoza.NET.hishopascx.leftclass_gwc" %>
<%@ Register TagPrefix="uc1" TagName="gwc_goodsnum" Src="~/Newindex/gwc_goodsnum.ascx" %>
<%@ Register TagPrefix="uc1" TagName="gwc_countmoney" Src="~/Newindex/gwc_countmoney.ascx" %>
<asp:Panel id="gwc" runat="server"><asp:Image id="imagegwc" runat="server" AlternateText="购物车"/>
<uc1:gwc_goodsnum id="Gwc_goodsnum1" runat="server"/> <uc1:gwc_countmoney id="Gwc_countmoney1" runat="server"/> <a href="viewgwc.aspx">查看购物车</a></asp:Panel>
