<%@ Page language="c#" Codebehind="../viewclass2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.ViewClass2" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>子分类管理</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="type" runat="server"></asp:Label><asp:Label id="typeid" runat="server" Visible="False"></asp:Label> <asp:Label id="_err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" OnItemDataBound="binding" OnEditCommand="Datagrid1_edit" OnCancelCommand="Datagrid1_cancel" OnUpdateCommand="Datagrid1_Update" OnDeleteCommand="Datagrid1_Delete">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodstype2" HeaderText="子分类"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="折率"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsadio") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsadio") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn Text="图片" CommandName="changetu"></asp:ButtonColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn Text="小分类"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="扩展属性" DataNavigateUrlField="id" DataNavigateUrlFormatString="viewfield.aspx?goodstypeid={0}&amp;classtype=1"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="主分类" NavigateUrl="ViewClass.aspx"></asp:HyperLinkColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate> <%# DataBinder.Eval(Container.DataItem,"sort") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"sort") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="images" HeaderText="图片" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="selectimages" HeaderText="选中图片" ReadOnly="True"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<p>子分类名 <asp:TextBox id="TextBox1" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox1" ErrorMessage="请输入子分类名">*</asp:RequiredFieldValidator> <asp:Button id="addtype2" runat="server" Text="添加"></asp:Button></p>
<p>批量添加(用逗号分隔) <asp:TextBox id="TextBox2" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="TextBox2" ValidationExpression=".+" ErrorMessage="请输入子分类名">*</asp:RegularExpressionValidator> <asp:Button id="addallclass2" runat="server" Text="批量添加" CausesValidation="False"></asp:Button></p>
<asp:Panel id="Panel_changeimage" runat="server" Visible="False"><asp:Label id="chage_image_id" runat="server" Visible="False"></asp:Label>
<table id="Table1" runat="server"><tr><td>图片 <asp:TextBox id="images" runat="server"></asp:TextBox><asp:Label id="oldimages" runat="server" Visible="False"></asp:Label> <input type="file" id="File1" runat="server"></td></tr></table>
<table id="Table2" runat="server"><tr><td>选中图片 <asp:TextBox id="selectimages" runat="server"></asp:TextBox><asp:Label id="oldselectimages" runat="server" Visible="False"></asp:Label> <input type="file" id="File2" runat="server"></td></tr></table>
<table id="Table3" runat="server"><tr><td><asp:Button id="upimages" runat="server" Text="上传" CausesValidation="False"></asp:Button> <asp:Button id="Button1" runat="server" Text="取消图片" CausesValidation="False"></asp:Button> <asp:Button id="cancel" runat="server" Text="关闭" CausesValidation="False"></asp:Button></td></tr></table>
</asp:Panel>
</form></body></html>
