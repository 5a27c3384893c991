<%@ Control Language="c#" AutoEventWireup="false" Codebehind="fieldadd-11.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.ascx.fieldadd_11" %>
选择收货人 <asp:TextBox id="select" runat="server">选择收货人</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="select" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
姓名 <asp:TextBox id="name" runat="server">收货人</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="name" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
邮编 <asp:TextBox id="youbian" runat="server">邮编</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="youbian" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
电话 <asp:TextBox id="tel" runat="server">电话</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="tel" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
地址 <asp:TextBox id="addree" runat="server">地址</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="addree" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
<asp:Button id="add" runat="server" Text="添加"></asp:Button><asp:Button id="xiugai" runat="server" Text="修改" Visible="False"></asp:Button>
