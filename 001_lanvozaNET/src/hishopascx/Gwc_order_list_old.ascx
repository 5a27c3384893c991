<%@ Control Language="c#" AutoEventWireup="false" Codebehind="Gwc_order_list_old.ascx.cs" Inherits="lanvoza.NET.hishopascx.Gwc_order_list_old" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="~/Newindex/gwc_order_list.ascx" %>
<uc1:gwc_order_list id="Gwc_order_list1" runat="server"/>
