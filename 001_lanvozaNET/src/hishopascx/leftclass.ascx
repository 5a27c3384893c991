<%@ Control Language="c#" AutoEventWireup="false" Codebehind="leftclass.ascx.cs" Inherits="lanvoza.NET.hishopascx.leftclass" %>
<%@ Register TagPrefix="uc1" TagName="ads" Src="~/Newindex/ads.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass_type" Src="leftclass_type.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass_sousuo" Src="leftclass_sousuo.ascx" %>
<%@ Register TagPrefix="uc1" TagName="leftclass_gwc" Src="leftclass_gwc.ascx" %>
<uc1:leftclass_type id="Leftclass_type1" runat="server"/>
<uc1:ads id="ADS1" runat="server"/>
<uc1:leftclass_sousuo id="Leftclass_sousuo1" runat="server"/>
<uc1:ads id="ADS2" runat="server"/>
<uc1:leftclass_gwc id="Leftclass_gwc1" runat="server"/>
<uc1:ads id="ADS3" runat="server"/>
<uc1:ads id="ADS4" runat="server"/>
