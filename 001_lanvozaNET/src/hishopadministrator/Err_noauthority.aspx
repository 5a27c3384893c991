<%@ Page language="c#" Codebehind="Err_noauthority.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Err_noauthority" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>对不起，您没有使用此功能的权限。</p></form></body></html>
