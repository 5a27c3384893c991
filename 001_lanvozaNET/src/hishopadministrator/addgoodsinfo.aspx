<%@ Page language="c#" Codebehind="addgoodsinfo.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addgoodsinfo" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>专题</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label3" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20" OnItemDataBound="datagrid_bind" OnEditCommand="datagrid_edit" OnCancelCommand="datagrid_cancel" OnUpdateCommand="datagrid_update" OnDeleteCommand="datagrid_del">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="指向"><ItemTemplate><asp:HyperLink id="Link1" runat="server" Target="_blank" NavigateUrl='<%# DataBinder.Eval(Container.DataItem,"fanwei") %>'></asp:HyperLink></ItemTemplate><EditItemTemplate><asp:HyperLink id="Link1" runat="server" Target="_blank" NavigateUrl='<%# DataBinder.Eval(Container.DataItem,"fanwei") %>'></asp:HyperLink></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="显示范围"><ItemTemplate> <asp:ListBox runat="server" Rows="3"></asp:ListBox></ItemTemplate><EditItemTemplate> <asp:ListBox runat="server" Rows="3"></asp:ListBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="type" HeaderText="类型" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime" HeaderText="日期" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="显示方式"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">专题商品</asp:ListItem><asp:ListItem Value="2">推荐商品</asp:ListItem><asp:ListItem Value="3">新品上架</asp:ListItem><asp:ListItem Value="4">畅销商品</asp:ListItem><asp:ListItem Value="5">打折商品</asp:ListItem><asp:ListItem Value="6">商品列表</asp:ListItem><asp:ListItem Value="7">商品TOP10</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="改名" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="修改内容" CommandName="xiugai" CausesValidation="False"></asp:ButtonColumn>
<asp:HyperLinkColumn Text="编辑" DataNavigateUrlField="id" DataNavigateUrlFormatString="addgoodsinfo_edit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:ButtonColumn CommandName="visible" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>名称 <asp:TextBox id="goodsnameinfo" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsnameinfo" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><asp:Label id="xiugaiid" runat="server" Visible="False"></asp:Label><br>
显示方式 <asp:RadioButtonList id="rowtype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">专题商品</asp:ListItem><asp:ListItem Value="2">推荐商品</asp:ListItem><asp:ListItem Value="3">新品上架</asp:ListItem><asp:ListItem Value="4">畅销商品</asp:ListItem><asp:ListItem Value="5">打折商品</asp:ListItem><asp:ListItem Value="6">商品列表</asp:ListItem><asp:ListItem Value="7">商品TOP10</asp:ListItem></asp:RadioButtonList><br>
显示范围 <asp:CheckBoxList id="fanwei" runat="server" RepeatDirection="Horizontal" RepeatColumns="6"></asp:CheckBoxList><asp:CheckBoxList id="CheckBoxList1" runat="server" Visible="False"></asp:CheckBoxList><br>
指向 <asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">一件商品</asp:ListItem><asp:ListItem Value="5">一个链接页面</asp:ListItem><asp:ListItem Value="6">自创建页面</asp:ListItem></asp:RadioButtonList><br>
<asp:Panel id="Panel2" runat="server">
<asp:DropDownList id="searchgoodswhere" runat="server"><asp:ListItem Value="goodsname">商品名</asp:ListItem><asp:ListItem Value="goodsno">编号</asp:ListItem></asp:DropDownList> <asp:TextBox id="goodsname" runat="server"></asp:TextBox> <asp:Button id="sousuo" runat="server" Text="搜索" CausesValidation="False"></asp:Button>
<asp:DropDownList id="searchgoodslist" runat="server"></asp:DropDownList> <asp:Label id="Label1" runat="server"></asp:Label>
</asp:Panel>
<asp:Panel id="Panel4" runat="server" Visible="False">
链接 <asp:TextBox id="links" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="links" ErrorMessage="请输入链接">*</asp:RequiredFieldValidator> <asp:Label id="Label2" runat="server"></asp:Label>
</asp:Panel>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button> <asp:Button id="xiugai" runat="server" Text="修改"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary></p>
</form></body></html>
