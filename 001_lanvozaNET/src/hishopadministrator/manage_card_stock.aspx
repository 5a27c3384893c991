<%@ Page language="c#" Codebehind="manage_card_stock.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.manage_card_stock" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="System_SelectFromdate" Src="../Newindex/System_SelectFromdate.ascx" %>
<%@ Register TagPrefix="uc1" TagName="System_SelectTodate" Src="../Newindex/System_SelectTodate.ascx" %>
<html><head><title>库存统计</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<uc1:System_SelectFromdate id="System_SelectFromdate1" runat="server"></uc1:System_SelectFromdate> - <uc1:System_SelectTodate id="System_SelectTodate1" runat="server"></uc1:System_SelectTodate>
<asp:Button id="search_date" runat="server" Text="统计选定日期"></asp:Button> <asp:Button id="search_nowdate" runat="server" Text="选定日期销售的商品"></asp:Button> <asp:Button id="search_nowday" runat="server" Text="今天"></asp:Button> <asp:Button id="search_nowweek" runat="server" Text="本周"></asp:Button> <asp:Button id="search_nowmonth" runat="server" Text="本月"></asp:Button> <asp:Button id="search_all" runat="server" Text="所有"></asp:Button><br>
<asp:Label id="nowtype" runat="server"></asp:Label> 销售额 <asp:Label id="nowallmoney" runat="server"></asp:Label> 利润 <asp:Label id="nowalllirun" runat="server"></asp:Label>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="goodsid" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="商品"></asp:BoundColumn>
<asp:BoundColumn HeaderText="卡总数"></asp:BoundColumn>
<asp:BoundColumn HeaderText="库存"></asp:BoundColumn>
<asp:BoundColumn HeaderText="统计期间销售"></asp:BoundColumn>
<asp:BoundColumn HeaderText="今天"></asp:BoundColumn>
<asp:BoundColumn HeaderText="本周"></asp:BoundColumn>
<asp:BoundColumn HeaderText="本月"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="goodsid" DataNavigateUrlFormatString="manage_card_stock.aspx?goodsid={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
</form></body></html>
