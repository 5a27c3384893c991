<%@ Page language="c#" Codebehind="set_leftclass.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_leftclass" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>左边分类导航</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:RadioButtonList id="leftclasstype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList> <asp:Button id="selectok" runat="server" Text="设置"></asp:Button><br>
<asp:RadioButtonList id="leftclasstype2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList> <asp:Button id="Button1" runat="server" Text="设置子分类"></asp:Button>
</form></body></html>
