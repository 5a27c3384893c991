<%@ Page language="c#" Codebehind="administratorstart.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.administratorstart" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="foot" Src="foot.ascx" %>
<html><head><title>后台管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<table id="REGTable" runat="server"><tr><td>欢迎使用后台管理</td></tr></table>
<uc1:foot id="Foot1" runat="server"></uc1:foot></form></body></html>
