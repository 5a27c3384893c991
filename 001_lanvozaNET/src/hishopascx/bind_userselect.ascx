<%@ Control Language="c#" AutoEventWireup="false" Codebehind="bind_userselect.ascx.cs" Inherits="lanvoza.NET.hishopascx.bind_userselect" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_userselect" Src="~/Newindex/viewgoods_userselect.ascx" %>
<uc1:viewgoods_userselect id="Viewgoods_userselect1" runat="server"/>
