<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_gift.ascx.cs" Inherits="lanvoza.NET.hishopascx.Viewgoods_gift" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_gift" Src="~/Newindex/viewgoods_gift.ascx" %>
<uc1:viewgoods_gift id="Viewgoods_gift1" runat="server"/>
