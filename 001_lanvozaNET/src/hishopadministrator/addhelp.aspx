<%@ Page language="c#" Codebehind="addhelp.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addhelp" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>帮助管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="datagrid1err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="helpclass" HeaderText="帮助分类"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:ButtonColumn Text="查看项目" CommandName="Select" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>新分类 <asp:TextBox id="helpclassname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="helpclassname" ErrorMessage="请输入分类名">*</asp:RequiredFieldValidator> <asp:Button id="addhelpclass" runat="server" Text="添加分类"></asp:Button> <asp:Label id="addhelpclasserr" runat="server" Visible="False"></asp:Label></p>
<asp:Label id="nowclassid" runat="server" Visible="False"></asp:Label><asp:Label id="datagrid2err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="分类"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"helpclassid") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="helpbiaoti" HeaderText="标题"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:HyperLinkColumn Text="内容" DataNavigateUrlField="id" DataNavigateUrlFormatString="addhelp_edit.aspx?id={0}"></asp:HyperLinkColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<p>分类 <asp:DropDownList id="selecthelpclass" runat="server"></asp:DropDownList> 标题 <asp:TextBox id="biaoti" runat="server"></asp:TextBox><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="addhelpxx" runat="server" Text="添加项目" CausesValidation="False"></asp:Button> <asp:Label id="addhelpxxerr" runat="server" Visible="False"></asp:Label></p>
</form></body></html>
