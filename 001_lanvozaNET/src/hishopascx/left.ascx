<%@ Control Language="c#" AutoEventWireup="false" Codebehind="left.ascx.cs" Inherits="lanvoza.NET.hishopascx.left" %>
<%@ Register TagPrefix="uc1" TagName="goods_listtype" Src="goods_listtype.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ads" Src="~/Newindex/ads.ascx" %>
<uc1:ads id="ADS1" runat="server"/>
<asp:Panel id="Panel1" runat="server"><asp:Image id="imagetop" runat="server"/><uc1:goods_listtype id="Goods_listtype1" runat="server"/><uc1:goods_listtype id="Goods_listtype_1" runat="server"/><asp:HyperLink id="leftmore1" runat="server"/></asp:Panel>
<uc1:ads id="ADS2" runat="server"/>
<asp:Panel id="Panel2" runat="server"><asp:Image id="imagenew" runat="server"/><uc1:goods_listtype id="Goods_listtype2" runat="server"/><uc1:goods_listtype id="Goods_listtype_2" runat="server"/><asp:HyperLink id="leftmore2" runat="server"/></asp:Panel>
<uc1:ads id="ADS3" runat="server"/>
<asp:Panel id="Panel3" runat="server"><asp:Image id="imagehot" runat="server"/><uc1:goods_listtype id="Goods_listtype3" runat="server"/><uc1:goods_listtype id="Goods_listtype_3" runat="server"/><asp:HyperLink id="leftmore3" runat="server"/></asp:Panel>
<uc1:ads id="ADS4" runat="server"/>
<asp:Panel id="Panel4" runat="server"><asp:Image id="imagelist" runat="server"/><uc1:goods_listtype id="Goods_listtype4" runat="server"/><uc1:goods_listtype id="Goods_listtype_4" runat="server"/><asp:HyperLink id="leftmore4" runat="server"/></asp:Panel>
<uc1:ads id="ADS5" runat="server"/>
<asp:Panel id="Panel5" runat="server"><asp:Image id="imageadio" runat="server"/><uc1:goods_listtype id="Goods_listtype5" runat="server"/><uc1:goods_listtype id="Goods_listtype_5" runat="server"/><asp:HyperLink id="leftmore5" runat="server"/></asp:Panel>
