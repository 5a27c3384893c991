<%@ Control Language="c#" AutoEventWireup="false" Codebehind="Viewgoods_moreimages.ascx.cs" Inherits="lanvoza.NET.hishopascx.Viewgoods_moreimages" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_moreimages" Src="~/Newindex/viewgoods_moreimages.ascx" %>
<uc1:viewgoods_moreimages id="Viewgoods_moreimages1" runat="server"/>
