<%@ Page language="c#" Codebehind="setup_4.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup.setup_4" %>
<html><head><title>安装向导 - 第四步 数据库</title></head>
<body><form id="Form1" method="post" runat="server">
<table id="setup_1" runat="server">
<tr><td>数据库服务器</td><td><asp:TextBox id="servername" runat="server" Text="127.0.0.1" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="servername" ErrorMessage="请输入数据库服务器" Display="None" /></td></tr>
<tr><td>端口</td><td><asp:TextBox id="serverkou" runat="server" Text="1433" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="serverkou" ErrorMessage="请输入端口" Display="None" /></td></tr>
<tr><td>数据库名</td><td><asp:TextBox id="datebase" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox id="user" runat="server" Text="sa" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="user" ErrorMessage="请输入用户名" Display="None" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="pass" runat="server" TextMode="Password" /></td></tr>
</table>
<table id="setup_2" runat="server"><tr><td>
<asp:ValidationSummary id="Validationsummary2" runat="server" />
<asp:Label id="ERR" runat="server" Visible="False" /><br><asp:Label id="sqllink" runat="server" /><br>
<asp:ImageButton id="ImageButton1" runat="server" AlternateText="安装" />
<asp:ImageButton id="disaccord" runat="server" AlternateText="取消" CausesValidation="False" />
</td></tr></table>
</form></body></html>
