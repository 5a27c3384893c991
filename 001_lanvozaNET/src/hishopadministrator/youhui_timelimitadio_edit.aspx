<%@ Page language="c#" Codebehind="youhui_timelimitadio_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_timelimitadio_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="select_datetime" Src="select_datetime.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<html><head><title>编辑限时打折</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:Label id="youhuiid" runat="server" Visible="False"></asp:Label>名称 <asp:TextBox id="youhuiname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="youhuiname" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
折率 <asp:TextBox id="youhuiadio" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="youhuiadio" ErrorMessage="请输入折率">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="youhuiadio" ValidationExpression="\d(\.\d)?" ErrorMessage="折率必须为一个数字">*</asp:RegularExpressionValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="youhuiadio" Type="Double" MinimumValue="0.1" MaximumValue="9.9" ErrorMessage="折率需在0.1-9.9之间">*</asp:RangeValidator><br>
<uc1:select_datetime id="Select_datetime1" runat="server"></uc1:select_datetime><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<asp:Button id="addyouhui" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
