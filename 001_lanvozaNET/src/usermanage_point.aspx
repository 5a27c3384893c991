<%@ Page language="c#" Codebehind="lanvoza.NET.usermanage_order.cs" AutoEventWireup="false" Inherits="lanvoza.NET.usermanage_point" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_nowcycpoint" Src="~/Newindex/usermanage_point_nowcycpoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_nowcountpoint" Src="~/Newindex/usermanage_point_nowcountpoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_nowsystempoint" Src="~/Newindex/usermanage_point_nowsystempoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_nowadminpoint" Src="~/Newindex/usermanage_point_nowadminpoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_verifystartdate" Src="~/Newindex/usermanage_point_verifystartdate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_verifyenddate" Src="~/Newindex/usermanage_point_verifyenddate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_verifycyc" Src="~/Newindex/usermanage_point_verifycyc.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_countpoint" Src="~/Newindex/usermanage_point_countpoint.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_point_list" Src="~/Newindex/usermanage_point_list.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<table id="allpage" runat="server"><tr><td><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" Visible="False"/><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" Visible="False"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<table><tr><td>本期积分</td><td><uc1:usermanage_point_nowcycpoint id="usermanage_point_nowcycpoint" runat="server"/></td></tr><tr><td>累计积分</td><td><uc1:usermanage_point_nowcountpoint id="usermanage_point_nowcountpoint" runat="server"/></td></tr><tr><td>系统积分</td><td><uc1:usermanage_point_nowsystempoint id="usermanage_point_nowsystempoint" runat="server"/></td></tr><tr><td>管理员积分</td><td><uc1:usermanage_point_nowadminpoint id="usermanage_point_nowadminpoint" runat="server"/></td></tr><tr><td>开始日期</td><td><uc1:usermanage_point_verifystartdate id="usermanage_point_verifystartdate" runat="server"/></td></tr><tr><td>结束日期</td><td><uc1:usermanage_point_verifyenddate id="usermanage_point_verifyenddate" runat="server"/></td></tr><tr><td>有效期</td><td><uc1:usermanage_point_verifycyc id="usermanage_point_verifycyc" runat="server"/></td></tr></table>
<uc1:usermanage_point_countpoint id="usermanage_point_countpoint" runat="server"/>
<uc1:usermanage_point_list id="usermanage_point_list" runat="server"/></td></tr></table>
</form></body></html>
