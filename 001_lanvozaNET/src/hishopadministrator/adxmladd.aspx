<%@ Page language="c#" Codebehind="adxmladd.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.adxmladd" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>广告管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatColumns="4">
<asp:ListItem Value="topads1" Selected="True">顶部广告1</asp:ListItem><asp:ListItem Value="topads2">顶部广告2</asp:ListItem>
<asp:ListItem Value="leftads1">左栏广告1</asp:ListItem><asp:ListItem Value="leftads2">左栏广告2</asp:ListItem><asp:ListItem Value="leftads3">左栏广告3</asp:ListItem><asp:ListItem Value="leftads4">左栏广告4</asp:ListItem><asp:ListItem Value="leftads5">左栏广告5</asp:ListItem>
<asp:ListItem Value="leftclassads1">左分类广告1</asp:ListItem><asp:ListItem Value="leftclassads2">左分类广告2</asp:ListItem><asp:ListItem Value="leftclassads3">左分类广告3</asp:ListItem><asp:ListItem Value="leftclassads4">左分类广告4</asp:ListItem>
<asp:ListItem Value="rightads1">右栏广告1</asp:ListItem><asp:ListItem Value="rightads2">右栏广告2</asp:ListItem><asp:ListItem Value="rightads3">右栏广告3</asp:ListItem><asp:ListItem Value="rightads4">右栏广告4</asp:ListItem><asp:ListItem Value="rightads5">右栏广告5</asp:ListItem><asp:ListItem Value="rightads6">右栏广告6</asp:ListItem><asp:ListItem Value="rightads7">右栏广告7</asp:ListItem><asp:ListItem Value="rightads8">右栏广告8</asp:ListItem>
</asp:RadioButtonList>
<asp:Button id="ADD" runat="server" Text="下一步"></asp:Button>
</form></body></html>
