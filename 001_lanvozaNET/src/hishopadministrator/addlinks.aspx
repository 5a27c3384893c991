<%@ Page language="c#" Codebehind="addlinks.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addlinks" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>友情链接</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="datagriderr" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="linkspresent" HeaderText="呈现"></asp:BoundColumn>
<asp:BoundColumn DataField="linkswidth" HeaderText="宽"></asp:BoundColumn>
<asp:BoundColumn DataField="linkshigh" HeaderText="高"></asp:BoundColumn>
<asp:BoundColumn DataField="linksuri" HeaderText="地址"></asp:BoundColumn>
<asp:BoundColumn DataField="linkstitle" HeaderText="标题"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="linkstype" ReadOnly="True" Visible="False"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<p>呈现(文字或图片/Flash地址) <asp:TextBox id="_Present" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="_Present" ErrorMessage="请输入呈现内容">*</asp:RequiredFieldValidator> <input type="file" id="File1" runat="server"><asp:Button id="upimg" runat="server" Text="上传" CausesValidation="False"></asp:Button><br>
宽 <asp:TextBox id="_width" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="_width" ValidationExpression="-?\d+" ErrorMessage="宽度必须为一个整数">*</asp:RegularExpressionValidator>
高 <asp:TextBox id="_high" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="_high" ValidationExpression="-?\d+" ErrorMessage="高度必须为一个整数">*</asp:RegularExpressionValidator><br>
地址 <asp:TextBox id="_uri" runat="server">http://</asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="_uri" ValidationExpression="https?://.+" ErrorMessage="地址必须以http://开头">*</asp:RegularExpressionValidator><br>
标题 <asp:TextBox id="_title" runat="server"></asp:TextBox><br>
<asp:Button id="addlink" runat="server" Text="添加"></asp:Button> <asp:Label id="adderr" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
