<%@ Page language="c#" Codebehind="addhelp_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addhelp_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>编辑帮助</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>ID <asp:Label id="helpid" runat="server"></asp:Label> 分类 <asp:DropDownList id="selecthelpclass" runat="server"></asp:DropDownList> 标题 <asp:TextBox id="biaoti" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="biaoti" ErrorMessage="请输入标题">*</asp:RequiredFieldValidator><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="addhelpxx" runat="server" Text="修改"></asp:Button> <asp:Label id="addhelpxxerr" runat="server" Visible="False"></asp:Label></p>
</form></body></html>
