<%@ Page language="c#" Codebehind="viewfield.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.viewfield" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="fieldadd" Src="ascx/fieldadd.ascx" %>
<html><head><title>扩展属性</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
分类: <asp:Label id="Label1" runat="server"></asp:Label> <asp:Label id="deltype" runat="server"></asp:Label> <asp:Label id="Label2" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" OnEditCommand="datagrid1_editcommand" OnCancelCommand="datagrid_cancelcommand" OnUpdateCommand="datagrid_updatecommand" OnDeleteCommand="datagrid_deletecommand">
<Columns>
<asp:TemplateColumn HeaderText="属性名"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"fieldnamechina") %></ItemTemplate><EditItemTemplate><asp:TextBox id="TextBox2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"fieldnamechina") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="说明"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"fieldtext") %></ItemTemplate><EditItemTemplate><asp:TextBox id="TextBox3" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"fieldtext") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="fieldtypechina" HeaderText="类型" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldsize" HeaderText="长度" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="issearch" HeaderText="搜索" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="显示值"><ItemTemplate> <asp:Label id="Label8" runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="DropDownList2" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label id="Label6" runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="DropDownList1" runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" CausesValidation="False"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldname" HeaderText="字段名" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="排序"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"sort") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"sort") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="classtype" HeaderText="级别" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="type" HeaderText="方式" ReadOnly="True"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="updatefield" runat="server" Text="刷新" CausesValidation="False"></asp:Button> <asp:Button id="Button1" runat="server" Text="返回" CausesValidation="False"></asp:Button>
<uc1:fieldadd id="Fieldadd1" runat="server"></uc1:fieldadd>
<p>模板名 <asp:TextBox id="TemplastName" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator3" runat="server" ControlToValidate="TemplastName" ValidationExpression="[^/\\*&lt;&gt;|?]*" ErrorMessage="模板名不能含特殊字符">*</asp:RegularExpressionValidator>
适用分类 <asp:TextBox id="TemplastGoodstype" runat="server"></asp:TextBox> 作者 <asp:TextBox id="Templastauthor" runat="server"></asp:TextBox>
<asp:CheckBox id="fugaiItemlast" runat="server" Text="覆盖同名模板"></asp:CheckBox> <asp:Button id="CreatFieldTemplast" runat="server" Text="存为模板" CausesValidation="False"></asp:Button></p>
<p><asp:RadioButtonList id="field_neworold" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="1">复制其它分类的扩展属性</asp:ListItem><asp:ListItem Value="3">使用模板</asp:ListItem></asp:RadioButtonList>
<asp:DropDownList id="oldfiledlist" runat="server"></asp:DropDownList> <asp:Button id="updatefieldtype" runat="server" Text="确定" CausesValidation="False"></asp:Button> <asp:Label id="Label3" runat="server"></asp:Label></p>
</form></body></html>
