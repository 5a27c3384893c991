<%@ Page language="c#" Codebehind="youhui_numtonum_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_numtonum_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="select_datetime" Src="select_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="youhui_selectgoods" Src="youhui_selectgoods.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<html><head><title>编辑买几送几</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:Label id="youhuiid" runat="server" Visible="False"></asp:Label>名称 <asp:TextBox id="youhuiname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="youhuiname" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
金额 <asp:TextBox id="youhuimoney" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="youhuimoney" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="youhuimoney" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="金额必须为一个数字">*</asp:RegularExpressionValidator><br>
<asp:RadioButtonList id="youhuizengsongtype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">全部赠送</asp:ListItem><asp:ListItem Value="1">只选其一</asp:ListItem></asp:RadioButtonList><br>
<uc1:select_datetime id="Select_datetime1" runat="server"></uc1:select_datetime><br>
<uc1:youhui_selectgoods id="Youhui_selectgoods1" runat="server"></uc1:youhui_selectgoods><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<asp:Button id="addyouhui" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
