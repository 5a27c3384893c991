<%@ Page language="c#" Codebehind="PICmanage_upfile.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.manage.PICmanage_upfile" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="~/hishopadministrator/adminleft.ascx" %>
<html><head><title>上传</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server" Visible="False"></uc1:adminleft>
<input type="file" id="File1" runat="server"> <asp:Button id="Button1" runat="server" Text="上传"></asp:Button>
</form></body></html>
