<%@ Page language="c#" Codebehind="addclass_step1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addclass_step1" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>添加分类</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
主分类名 <asp:TextBox id="goodstypename" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodstypename" ErrorMessage="请输入分类名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="goodstypename" ValidationExpression="[^',&quot;&lt;&gt;]{1,50}" ErrorMessage="分类名不能含引号、逗号或尖括号">*</asp:RegularExpressionValidator>
<asp:Button id="next2" runat="server" Text="下一步"></asp:Button> <asp:Label id="Label1" runat="server"></asp:Label>
</form></body></html>
