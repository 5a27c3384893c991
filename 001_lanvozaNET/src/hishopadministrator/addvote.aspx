<%@ Page language="c#" Codebehind="addvote.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addvote" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>调查管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label3" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="diaocha" runat="server" AutoGenerateColumns="False" OnItemDataBound="diaocha_bind" OnEditCommand="diaocha_edit" OnCancelCommand="diaocha_cancel" OnUpdateCommand="diaocha_update" OnDeleteCommand="diaocha_del">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="调查名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="范围"></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate><asp:Label id="visibleLabel" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate><asp:DropDownList id="visible" runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="结果"><ItemTemplate><asp:Label id="visiblediaochajeiguo" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visiblejeiguo") %>'></asp:Label></ItemTemplate><EditItemTemplate><asp:DropDownList id="Dropdownlist1" runat="server"><asp:ListItem Value="1">显示</asp:ListItem><asp:ListItem Value="0">不显示</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="内容"><ItemTemplate><asp:LinkButton runat="server" CausesValidation="False" CommandName='<%# DataBinder.Eval(Container.DataItem,"id") %>' OnCommand="viewselectcommand">查看</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:DataGrid id="diaochaselect" runat="server" AutoGenerateColumns="False" Visible="False" OnEditCommand="diaochaselect_edit" OnCancelCommand="diaochaselect_cancel" OnUpdateCommand="diaochaselect_update" OnDeleteCommand="diaochaselect_del">
<Columns>
<asp:BoundColumn DataField="voteid" HeaderText="调查" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="voteselect" HeaderText="内容"></asp:BoundColumn>
<asp:BoundColumn DataField="num" HeaderText="票数"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:TextBox id="newvoteselect" runat="server" Visible="False"></asp:TextBox><asp:Button id="addnewvoteselect" runat="server" Text="添加内容" Visible="False"></asp:Button><asp:Button id="guanbi" runat="server" Text="关闭" Visible="False"></asp:Button>
<p>调查名称 <asp:TextBox id="diaochaname" runat="server"></asp:TextBox><br>
调查内容 <asp:TextBox id="select" runat="server"></asp:TextBox><asp:Button id="addselect" runat="server" Text="添加内容"></asp:Button> <asp:Label id="neirongerr" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="selectlist" runat="server" AutoGenerateColumns="False" OnEditCommand="selectlist_edit" OnCancelCommand="selectlist_cancel" OnUpdateCommand="selectlist_update" OnDeleteCommand="selectlist_del">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="voteselect" HeaderText="内容"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
范围 <asp:RadioButton id="RadioButton1" runat="server" GroupName="fw" Checked="True" AutoPostBack="True" Text="所有分类"></asp:RadioButton><asp:RadioButton id="RadioButton2" runat="server" GroupName="fw" AutoPostBack="True" Text="指定分类"></asp:RadioButton>
<asp:CheckBoxList id="fanwei" runat="server" RepeatLayout="Flow" Visible="False"></asp:CheckBoxList><br>
<asp:CheckBox id="diaochajeiguo" runat="server" Text="显示结果" Checked="True"></asp:CheckBox> <asp:CheckBox id="visiblediaochajeiguo" runat="server" Visible="False"></asp:CheckBox><br>
<asp:Button id="Button1" runat="server" Text="添加调查"></asp:Button> <asp:Label id="fanweierr" runat="server" Visible="False"></asp:Label></p>
</form></body></html>
