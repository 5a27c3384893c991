<%@ Control Language="c#" AutoEventWireup="false" Codebehind="searchpage_setpage.ascx.cs" Inherits="lanvoza.NET.Newindex.searchpage_setpage" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="ThirdParty" %>
<webdiyer:AspNetPager id="AspNetPager1" runat="server"></webdiyer:AspNetPager>
