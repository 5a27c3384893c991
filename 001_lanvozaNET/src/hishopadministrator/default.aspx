<%@ Page language="c#" Codebehind="default.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator._default" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft></form></body></html>
