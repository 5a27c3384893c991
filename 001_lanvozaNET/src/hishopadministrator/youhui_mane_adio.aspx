<%@ Page language="c#" Codebehind="youhui_mane_adio.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_mane_adio" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="select_datetime" Src="select_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectgrade" Src="ascx/selectgrade.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>满额打折</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label5" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="youhuiname" HeaderText="名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="满额"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"youhuimoney") %></ItemTemplate><EditItemTemplate><asp:TextBox id="TextBox1" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"youhuimoney") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="开始"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"youhuitime") %></ItemTemplate><EditItemTemplate><asp:TextBox id="TextBox2" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"youhuitime") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="结束"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"youhuitime2") %></ItemTemplate><EditItemTemplate><asp:TextBox id="TextBox3" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"youhuitime2") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="youhuizengsongtype" HeaderText="折率"></asp:BoundColumn>
<asp:HyperLinkColumn Text="详细" DataNavigateUrlField="id" DataNavigateUrlFormatString="youhui_mane_adio_edit.aspx?youhuiid={0}"></asp:HyperLinkColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:ButtonColumn CausesValidation="False" ButtonType="PushButton" CommandName="enabled"></asp:ButtonColumn>
<asp:ButtonColumn CausesValidation="False" ButtonType="PushButton" CommandName="visible"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>名称 <asp:TextBox id="youhuiname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="youhuiname" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
购物满 <asp:TextBox id="youhuimoney" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="youhuimoney" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="youhuimoney" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="金额必须为一个数字">*</asp:RegularExpressionValidator>
至 <asp:TextBox id="youhuimoney2" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="youhuimoney2_v1" runat="server" ControlToValidate="youhuimoney2" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="youhuimoney2_v2" runat="server" ControlToValidate="youhuimoney2" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="金额必须为一个数字">*</asp:RegularExpressionValidator><asp:CompareValidator id="youhuimoney2_v3" runat="server" ControlToValidate="youhuimoney2" Operator="DataTypeCheck" Type="Double" ErrorMessage="金额必须为一个数字">*</asp:CompareValidator>
<asp:CheckBox id="youhuimoney2MAX" runat="server" AutoPostBack="True" CausesValidation="False" Text="无上限"></asp:CheckBox><br>
折率 <asp:TextBox id="adio" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="adio" ErrorMessage="请输入折率">*</asp:RequiredFieldValidator><asp:RangeValidator id="goodsadiov1" runat="server" ControlToValidate="adio" Type="Double" MinimumValue="0.1" MaximumValue="9.9" ErrorMessage="折率必须为一个大于0小于10的数字">*</asp:RangeValidator><br>
<uc1:select_datetime id="Select_datetime1" runat="server"></uc1:select_datetime><br>
<uc1:selectgrade id="Selectgrade1" runat="server"></uc1:selectgrade><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="addyouhui" runat="server" Text="添加"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
