<%@ Page language="c#" Codebehind="set_databasetlink.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_databasetlink" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>数据库连接</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
当前连接 <asp:Label id="Label2" runat="server"></asp:Label><br>
服务器 <asp:TextBox id="servername" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="servername" ErrorMessage="请输入服务器">*</asp:RequiredFieldValidator>
端口 <asp:TextBox id="serverkou" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="serverkou" ValidationExpression="\d+" ErrorMessage="端口应为数字">*</asp:RegularExpressionValidator><br>
数据库 <asp:TextBox id="datebase" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="datebase" ErrorMessage="请输入数据库名">*</asp:RequiredFieldValidator>
用户名 <asp:TextBox id="id" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="id" ErrorMessage="请输入用户名">*</asp:RequiredFieldValidator>
密码 <asp:TextBox id="pass" runat="server" TextMode="Password"></asp:TextBox><br>
<asp:Button id="Button1" runat="server" Text="测试并保存"></asp:Button> <asp:Label id="Label1" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary>
</form></body></html>
