<%@ Page language="c#" Codebehind="administratorlogin.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.administratorlogin" %>
<html><head><title>管理登录</title></head><body><form runat="server">
<asp:Label id="iserr" runat="server" Visible="False"></asp:Label>
<asp:Panel id="Panel1" runat="server">
<table id="REGTable" runat="server"><tr><td>
用户名 <asp:TextBox id="loginuserid" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="loginuserid" ErrorMessage="请输入用户名">*</asp:RequiredFieldValidator><br>
密码 <asp:TextBox id="loginpassword" runat="server" TextMode="Password"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="loginpassword" ErrorMessage="请输入密码">*</asp:RequiredFieldValidator><br>
验证码 <asp:TextBox id="vcode" runat="server"></asp:TextBox><asp:Image id="Image1" runat="server" ImageUrl="../hishopascx/gif.aspx"></asp:Image><br>
<asp:CheckBox id="checkcookie" runat="server" Text="记住我"></asp:CheckBox>
<asp:Button id="login" runat="server" Text="登录"></asp:Button>
<asp:Label id="Err2" runat="server" Visible="False"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</td></tr></table>
</asp:Panel>
<asp:TextBox id="copyright" runat="server" Visible="False"></asp:TextBox><asp:Button id="UPdate" runat="server" Visible="False" CausesValidation="False"></asp:Button><asp:Label id="ERR" runat="server"></asp:Label>
</form></body></html>
