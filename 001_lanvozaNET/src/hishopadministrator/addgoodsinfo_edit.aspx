<%@ Page language="c#" Codebehind="addgoodsinfo_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addgoodsinfo_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectclass" Src="selectclass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectclass2" Src="selectclass2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectclass3" Src="selectclass3.ascx" %>
<html><head><title>编辑专题</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="goodsinfoid" runat="server" Visible="False"></asp:Label>
名称 <asp:TextBox id="goodsnameinfo" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsnameinfo" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
显示方式 <asp:RadioButtonList id="rowtype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">专题商品</asp:ListItem><asp:ListItem Value="2">推荐商品</asp:ListItem><asp:ListItem Value="3">新品上架</asp:ListItem><asp:ListItem Value="4">畅销商品</asp:ListItem><asp:ListItem Value="5">打折商品</asp:ListItem><asp:ListItem Value="6">商品列表</asp:ListItem><asp:ListItem Value="7">商品TOP10</asp:ListItem></asp:RadioButtonList><br>
显示范围 <asp:CheckBoxList id="fanwei" runat="server" RepeatDirection="Horizontal" RepeatColumns="6"></asp:CheckBoxList><br>
指向 <asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">一件商品</asp:ListItem><asp:ListItem Value="1">次子分类</asp:ListItem><asp:ListItem Value="2">子分类</asp:ListItem><asp:ListItem Value="3">主分类</asp:ListItem><asp:ListItem Value="4">搜索结果</asp:ListItem><asp:ListItem Value="5">一个链接页面</asp:ListItem><asp:ListItem Value="6">自创建页面</asp:ListItem></asp:RadioButtonList><br>
<asp:Panel id="Panel5" runat="server">
<asp:RadioButtonList id="adiooleornew" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">保持原指向</asp:ListItem><asp:ListItem Value="1">重新指定</asp:ListItem></asp:RadioButtonList> <asp:HyperLink id="oldvalues" runat="server"></asp:HyperLink>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<asp:TextBox id="goodsname" runat="server"></asp:TextBox> <asp:Button id="sousuo" runat="server" Text="搜索" CausesValidation="False"></asp:Button> <asp:Label id="Label1" runat="server"></asp:Label>
<asp:DataGrid id="DataGrid3" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="50" OnPageIndexChanged="datagrid3_page">
<Columns>
<asp:TemplateColumn><ItemTemplate><input type="checkbox" name="selectgoods" value='<%# DataBinder.Eval(Container.DataItem,"goodsid") %>'></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="商品"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
<asp:Panel id="Panel1" runat="server">
<uc1:selectclass id="Selectclass1" runat="server"></uc1:selectclass><uc1:selectclass2 id="Selectclass21" runat="server"></uc1:selectclass2><uc1:selectclass3 id="Selectclass31" runat="server"></uc1:selectclass3>
</asp:Panel>
<asp:Panel id="Panel3" runat="server">
关键字 <asp:TextBox id="key" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="key" ErrorMessage="请输入关键字">*</asp:RequiredFieldValidator>
<asp:DropDownList id="type" runat="server"><asp:ListItem Value="0">商品名</asp:ListItem><asp:ListItem Value="1">厂商</asp:ListItem></asp:DropDownList> <asp:DropDownList id="sousuogoodstype" runat="server"></asp:DropDownList>
</asp:Panel>
<asp:Panel id="Panel4" runat="server">
链接 <asp:TextBox id="links" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="links" ErrorMessage="请输入链接">*</asp:RequiredFieldValidator> <asp:Label id="Label2" runat="server"></asp:Label>
</asp:Panel>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form></body></html>
