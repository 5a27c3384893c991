<%@ Page language="c#" Codebehind="ordermanage.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.ordermanage" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ordermanage1" Src="ordermanage1.ascx" %>
<html><head><title>定单管理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<uc1:ordermanage1 id="Ordermanage11" runat="server"></uc1:ordermanage1>
</form></body></html>
