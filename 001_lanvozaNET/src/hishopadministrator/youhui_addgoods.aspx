<%@ Page language="c#" Codebehind="youhui_addgoods.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_addgoods" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>礼品</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="礼品名"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsmoney" HeaderText="价格"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsinc" HeaderText="厂商"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn Text="详细" DataNavigateUrlField="id" DataNavigateUrlFormatString="youhui_editgoods.aspx?id={0}"></asp:HyperLinkColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>礼品名 <asp:TextBox id="goodsname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsname" ErrorMessage="请输入礼品名">*</asp:RequiredFieldValidator><br>
价格 <asp:TextBox id="goodsmoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="goodsmoney" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="请输入一个正确的金额数(小数点后最多4位)">*</asp:RegularExpressionValidator><br>
厂商 <asp:TextBox id="goodsinc" runat="server"></asp:TextBox><br>
小图 <input type="file" id="File1" runat="server"> 大图 <input type="file" id="File2" runat="server"><br>
说明 <asp:TextBox id="goodstext" runat="server" TextMode="MultiLine"></asp:TextBox><br>
<asp:DropDownList id="goodskind" runat="server"><asp:ListItem Value="1">虚拟</asp:ListItem><asp:ListItem Value="0" Selected="True">实物</asp:ListItem></asp:DropDownList>
<asp:CheckBox id="visible" runat="server" Checked="True" Text="显示"></asp:CheckBox>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button> <asp:Label id="Label1" runat="server" Visible="False"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
