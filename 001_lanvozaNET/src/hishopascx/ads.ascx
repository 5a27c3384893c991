<%@ Control Language="c#" AutoEventWireup="false" Codebehind="ads.ascx.cs" Inherits="lanvoza.NET.hishopascx.ADS" %>
<%@ Register TagPrefix="uc1" TagName="ads" Src="~/Newindex/ads.ascx" %>
<uc1:ads id="Ads1" runat="server"/>
