<%@ Page language="c#" Codebehind="viewfield_aspx_edit.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.viewfield_aspx_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="fieldadd" Src="ascx/fieldadd.ascx" %>
<html><head><title>ÐÞ¸ÄÀ©Õ¹ÊôÐÔ</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<uc1:fieldadd id="Fieldadd1" runat="server"></uc1:fieldadd>
</form></body></html>
