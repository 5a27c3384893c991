<%@ Page language="c#" Codebehind="addgonggao.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addgonggao" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>公告管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label3" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20" OnItemDataBound="datagrid_bind" OnEditCommand="datagrid_edit" OnCancelCommand="datagrid_cancel" OnUpdateCommand="datagrid_update" OnDeleteCommand="datagrid_del">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="链接"><ItemTemplate><asp:HyperLink id="Link1" runat="server" Target="_blank" NavigateUrl='<%# DataBinder.Eval(Container.DataItem,"fanwei") %>'></asp:HyperLink></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="范围"><ItemTemplate> <asp:ListBox runat="server" Rows="2"></asp:ListBox></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="type" HeaderText="类型" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类别"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="1">公告</asp:ListItem><asp:ListItem Value="0">专题</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="修改内容" CommandName="xiugai" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="goodstypeid" ReadOnly="True" Visible="False"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:ButtonColumn CommandName="visible" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>名称 <asp:TextBox id="goodsnameinfo" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsnameinfo" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="5" Selected="True">链接</asp:ListItem><asp:ListItem Value="6">自创建页面</asp:ListItem></asp:RadioButtonList><br>
<asp:Panel id="Panel4" runat="server">链接 <asp:TextBox id="links" runat="server">http://</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="links" ErrorMessage="请输入链接">*</asp:RequiredFieldValidator></asp:Panel>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server" Visible="False"></uc1:CreatHtmlnow><br>
范围 <asp:CheckBoxList id="fanwei" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList><asp:CheckBoxList id="CheckBoxList1" runat="server" Visible="False"></asp:CheckBoxList><br>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button><asp:Button id="xiugai" runat="server" Text="修改" Visible="False"></asp:Button><asp:Label id="xiugaiid" runat="server" Visible="False"></asp:Label> <asp:Label id="Err" runat="server" Visible="False"></asp:Label> <asp:Label id="Label2" runat="server" Visible="False"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
