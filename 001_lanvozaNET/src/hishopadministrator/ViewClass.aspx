<%@ Page language="c#" Codebehind="../ViewClass.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.ViewClass" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>分类管理</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="_err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" OnItemDataBound="binding" OnEditCommand="Datagrid1_edit" OnCancelCommand="Datagrid1_cancel" OnUpdateCommand="Datagrid1_Update" OnDeleteCommand="Datagrid1_Delete">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodstype" HeaderText="主分类"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="折率"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsadio") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:TextBox id="goodsadio" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsadio") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn Text="图片" CommandName="Select"></asp:ButtonColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn Text="子分类" DataNavigateUrlField="id" DataNavigateUrlFormatString="viewclass2.aspx?goodstypeid={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="扩展属性" DataNavigateUrlField="id" DataNavigateUrlFormatString="viewfield.aspx?goodstypeid={0}&amp;classtype=0"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="添加商品" DataNavigateUrlField="id" DataNavigateUrlFormatString="addgoods2.aspx?typeid={0}"></asp:HyperLinkColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:BoundColumn DataField="images" HeaderText="图片" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="selectimages" HeaderText="选中图片" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodstime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="样式"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate> <%# DataBinder.Eval(Container.DataItem,"sort") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"sort") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<table id="Table1" runat="server"><tr><td>图片 <asp:TextBox id="images" runat="server"></asp:TextBox><asp:Label id="oldimages" runat="server" Visible="False"></asp:Label> <input type="file" id="File1" runat="server"></td></tr></table>
<table id="Table2" runat="server"><tr><td>选中图片 <asp:TextBox id="selectimages" runat="server"></asp:TextBox><asp:Label id="oldselectimages" runat="server" Visible="False"></asp:Label> <input type="file" id="File2" runat="server"></td></tr></table>
<table id="Table3" runat="server"><tr><td><asp:Button id="upimages" runat="server" Text="上传"></asp:Button> <asp:Button id="Button1" runat="server" Text="取消图片"></asp:Button> <asp:Button id="cancel" runat="server" Text="关闭"></asp:Button></td></tr></table>
</form></body></html>
