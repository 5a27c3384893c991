<%@ Page language="c#" Codebehind="MobileWebForm1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Mobileadmin.MobileWebForm1" %>
<%@ Register TagPrefix="mobile" Namespace="System.Web.UI.MobileControls" Assembly="ThirdParty" %>
<html><head><title>管理员登录</title></head><body>
<mobile:Form id="Form1" runat="server">
<mobile:Label id="Label1" runat="server">管理员登录</mobile:Label><br>
<mobile:Label id="Label2" runat="server">用户名</mobile:Label> <mobile:TextBox id="loginuserid" runat="server"></mobile:TextBox><br>
<mobile:Label id="Label3" runat="server">密码</mobile:Label> <mobile:TextBox id="loginpassword" runat="server" TextMode="Password"></mobile:TextBox><br>
<mobile:Command id="Command1" runat="server" Text="登录"></mobile:Command>
</mobile:Form>
<mobile:Form id="Form2" runat="server" Visible="False">
<mobile:Label id="err" runat="server"></mobile:Label><br>
<mobile:Label id="Label4" runat="server">用户名</mobile:Label> <mobile:TextBox id="TextBox1" runat="server"></mobile:TextBox><br>
<mobile:Label id="Label5" runat="server">密码</mobile:Label> <mobile:TextBox id="TextBox2" runat="server" TextMode="Password"></mobile:TextBox><br>
<mobile:Label id="Label6" runat="server"></mobile:Label><mobile:Command id="Command2" runat="server" Text="登录"></mobile:Command>
</mobile:Form>
</body></html>
