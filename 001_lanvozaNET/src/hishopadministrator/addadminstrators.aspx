<%@ Page language="c#" Codebehind="addadminstrators.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addadminstrators" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>管理员</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label1" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" OnItemDataBound="datagrid1_itembound" OnEditCommand="datagrid1_edit" OnCancelCommand="datagrid1_cancel" OnUpdateCommand="datagrid1_update">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户名" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="权限"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="Dropdownlist1" runat="server"></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList id="Dropdownlist2" runat="server"><asp:ListItem Value="True">启用</asp:ListItem><asp:ListItem Value="False">禁用</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>用户名 <asp:TextBox id="adminname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="adminname" ErrorMessage="请输入用户名">*</asp:RequiredFieldValidator>
密码 <asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="pass" ErrorMessage="请输入密码">*</asp:RequiredFieldValidator>
权限 <asp:DropDownList id="admintype" runat="server"></asp:DropDownList> <asp:CheckBox id="sha" runat="server" Checked="True" Text="加密"></asp:CheckBox>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
