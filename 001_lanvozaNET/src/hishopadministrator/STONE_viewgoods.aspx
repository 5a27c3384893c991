<%@ Page language="c#" Codebehind="STONE_viewgoods.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.STONE_viewgoods" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>商户商品</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:RadioButtonList id="stonetype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="-1" Selected="True">全部</asp:ListItem><asp:ListItem Value="0">未审核</asp:ListItem></asp:RadioButtonList>
<asp:DropDownList id="searchtype" runat="server"><asp:ListItem Value="goodsname">商品名</asp:ListItem><asp:ListItem Value="stonename">商户名</asp:ListItem><asp:ListItem Value="userid">用户名</asp:ListItem></asp:DropDownList><asp:TextBox id="searchtext" runat="server"></asp:TextBox><asp:Button id="seach" runat="server" Text="搜索"></asp:Button> <asp:Label id="err" runat="server" Visible="False"></asp:Label></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsid" HeaderText="商品ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="商品名" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="stonename" HeaderText="商户名" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户名" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="adio" HeaderText="拥金比率"></asp:BoundColumn>
<asp:BoundColumn DataField="visible" HeaderText="状态" ReadOnly="True"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:ButtonColumn Text="审核" CommandName="Select"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
</form></body></html>
