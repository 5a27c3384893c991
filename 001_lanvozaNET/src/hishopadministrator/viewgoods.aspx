<%@ Page language="c#" Codebehind="viewgoods.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.viewgoods" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>商品管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
商品总数 <asp:Literal id="countgoods" runat="server"></asp:Literal> 今日新增 <asp:Literal id="nowgoods" runat="server"></asp:Literal> 当前显示 <asp:Literal id="nowviewgoodsnum" runat="server"></asp:Literal><br>
商品名 <asp:TextBox id="ssgoodsname" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="搜索"></asp:Button>
<asp:RadioButtonList id="viewgoodstype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">所有</asp:ListItem><asp:ListItem Value="1">无库存</asp:ListItem><asp:ListItem Value="2">库存不足</asp:ListItem><asp:ListItem Value="3">隐藏</asp:ListItem><asp:ListItem Value="4">推荐</asp:ListItem></asp:RadioButtonList> <asp:Button id="lookgoods" runat="server" Text="查看"></asp:Button>
<asp:Label id="nowsort" runat="server" Visible="False"></asp:Label><asp:Label id="errtext" runat="server"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowCustomPaging="True" AllowSorting="True" PageSize="20" OnPageIndexChanged="DataGrid1_PageChanged" OnDeleteCommand="Datagrid1_Delete" OnSortCommand="Datagrid1_sort" OnItemDataBound="DataGrid1_bind">
<Columns>
<asp:BoundColumn DataField="goodsid" HeaderText="ID" ReadOnly="True" SortExpression="goodsid"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="商品名" SortExpression="goodsname"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"goodsname") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsname") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="goodstypeid" HeaderText="分类" ReadOnly="True" SortExpression="goodstypeid"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="市场价" SortExpression="goodsmoney"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"goodsmoney") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsmoney") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="goodsmoney2" HeaderText="优惠价" ReadOnly="True" SortExpression="goodsmoney2"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="折率" SortExpression="goodsadio"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"goodsadio") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsadio") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="goodsno" HeaderText="编号" ReadOnly="True" SortExpression="goodsno"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsviewnum" HeaderText="浏览" ReadOnly="True" SortExpression="goodsviewnum"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsnum" HeaderText="销量" ReadOnly="True" SortExpression="goodsnum"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:HyperLinkColumn Text="基本属性" DataNavigateUrlField="goodsid" DataNavigateUrlFormatString="editgoods_ji.aspx?goodsid={0}"></asp:HyperLinkColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:HyperLinkColumn Text="同类添加" DataNavigateUrlField="goodstypeid" DataNavigateUrlFormatString="addgoods2.aspx?typeid={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="扩展属性" DataNavigateUrlField="goodsid" DataNavigateUrlFormatString="editgoods_kuo.aspx?goodsid={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="goodsid" DataNavigateUrlFormatString="../viewgoods.aspx?goodsid={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="卡" DataNavigateUrlField="goodsid" DataNavigateUrlFormatString="manage_card_stock.aspx?goodsid={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
</form></body></html>
