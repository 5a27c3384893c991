<%@ Page language="c#" Codebehind="PICmanage.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.PICmanage" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>НјЖ¬№ЬАн</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft></form>
<iframe src="manage/PICmanage_upfile.aspx" width="100%" height="60"></iframe>
<iframe src="PICmanage_file.aspx" width="100%" height="600"></iframe>
</body></html>
