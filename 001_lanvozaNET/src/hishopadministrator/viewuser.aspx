<%@ Page language="c#" Codebehind="viewuser.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.viewuser" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>会员管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DropDownList id="DropDownList3" runat="server"><asp:ListItem Value="userid">用户名</asp:ListItem><asp:ListItem Value="name">姓名</asp:ListItem><asp:ListItem Value="mail">邮件</asp:ListItem><asp:ListItem Value="tel">电话</asp:ListItem></asp:DropDownList>
<asp:TextBox id="userid" runat="server"></asp:TextBox> <asp:Button id="Button1" runat="server" Text="搜索" CausesValidation="False"></asp:Button>
<asp:Label id="Label4" runat="server" Visible="False"></asp:Label><asp:Label id="Label5" runat="server" Visible="False"></asp:Label><asp:Label id="nowsort" runat="server" Visible="False"></asp:Label>
<asp:Label id="Label1" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowCustomPaging="True" AllowSorting="True" PageSize="20" OnEditCommand="datagrid1_edit" OnCancelCommand="datagrid1_cancel" OnUpdateCommand="datagrid1_update" OnDeleteCommand="datagrid1_delete" OnSortCommand="Datagrid1_sort" OnItemDataBound="datagrid1_itembound">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True" SortExpression="id"></asp:BoundColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户名" ReadOnly="True" SortExpression="userid"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="姓名" ReadOnly="True" SortExpression="name"></asp:BoundColumn>
<asp:BoundColumn DataField="mail" HeaderText="邮件" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="Dropdownlist2" runat="server"><asp:ListItem Value="1">正常</asp:ListItem><asp:ListItem Value="0">禁用</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="tel" HeaderText="电话" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="nowcountpoint" HeaderText="积分"></asp:BoundColumn>
<asp:BoundColumn DataField="nowcountpoint" HeaderText="原积分" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="countpoint" HeaderText="累计积分" ReadOnly="True" SortExpression="countpoint"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:TemplateColumn HeaderText="密码"><ItemTemplate> <asp:LinkButton runat="server" CommandName="Select" CausesValidation="False">重设</asp:LinkButton></ItemTemplate><EditItemTemplate> <asp:LinkButton runat="server" CommandName="Select" CausesValidation="False">重设</asp:LinkButton></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="等级"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="锁定"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:CheckBox runat="server"></asp:CheckBox></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="价格类型"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">优惠价</asp:ListItem><asp:ListItem Value="1">一级代理价</asp:ListItem><asp:ListItem Value="2">二级代理价</asp:ListItem><asp:ListItem Value="-1">市场价</asp:ListItem><asp:ListItem Value="-2">进价</asp:ListItem><asp:ListItem Value="-3">VIP价</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:HyperLinkColumn Text="资料" DataNavigateUrlField="id" DataNavigateUrlFormatString="viewuser_xx.aspx?userid={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
<asp:Panel id="Panel1" runat="server" Visible="False">
<asp:Label id="nowuser" runat="server"></asp:Label> 新密码 <asp:TextBox id="newpass" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="newpass" ErrorMessage="请输入新密码">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="newpass" ValidationExpression=".{4,16}" ErrorMessage="密码为4-16位">*</asp:RegularExpressionValidator>
<asp:Button id="upnewpass" runat="server" Text="修改"></asp:Button> <asp:Button id="closenewpass" runat="server" Text="关闭" CausesValidation="False"></asp:Button>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</asp:Panel>
</form></body></html>
