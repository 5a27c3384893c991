<%@ Page language="c#" Codebehind="Err_nonsupport.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Err_nonsupport" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label1" runat="server">对不起，您的版本不支持此功能</asp:Label></form></body></html>
