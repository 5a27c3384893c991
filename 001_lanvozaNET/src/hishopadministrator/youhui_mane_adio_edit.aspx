<%@ Page language="c#" Codebehind="youhui_mane_adio_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_mane_adio_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="select_datetime" Src="select_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectgrade" Src="ascx/selectgrade.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>编辑满额打折</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:Label id="youhuiid" runat="server" Visible="False"></asp:Label><asp:Label id="usergrade" runat="server" Visible="False"></asp:Label>名称 <asp:TextBox id="youhuiname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="youhuiname" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
购物满 <asp:TextBox id="youhuimoney" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="youhuimoney" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="youhuimoney" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="金额必须为一个数字">*</asp:RegularExpressionValidator>
至 <asp:TextBox id="youhuimoney2" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="youhuimoney2_v1" runat="server" ControlToValidate="youhuimoney2" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="youhuimoney2_v2" runat="server" ControlToValidate="youhuimoney2" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="金额必须为一个数字">*</asp:RegularExpressionValidator><asp:CompareValidator id="youhuimoney2_v3" runat="server" ControlToValidate="youhuimoney2" Operator="DataTypeCheck" Type="Double" ErrorMessage="金额必须为一个数字">*</asp:CompareValidator>
<asp:CheckBox id="youhuimoney2MAX" runat="server" AutoPostBack="True" CausesValidation="False" Text="无上限"></asp:CheckBox><br>
折率 <asp:TextBox id="adio" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="adio" ErrorMessage="请输入折率">*</asp:RequiredFieldValidator><asp:RangeValidator id="goodsadiov1" runat="server" ControlToValidate="adio" Type="Double" MinimumValue="0.1" MaximumValue="9.9" ErrorMessage="折率必须为一个大于0小于10的数字">*</asp:RangeValidator><br>
<uc1:select_datetime id="Select_datetime1" runat="server"></uc1:select_datetime><br>
<uc1:selectgrade id="Selectgrade1" runat="server"></uc1:selectgrade><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="addyouhui" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
