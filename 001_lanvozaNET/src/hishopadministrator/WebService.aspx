<%@ Page language="c#" Codebehind="WebService.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.WebService" %>
<html><head><title>¹«¸æ</title></head><body><form runat="server">
<div id="TOP" runat="server"></div>
<asp:DataGrid id="GGlist" runat="server" AllowPaging="True" PageSize="10"></asp:DataGrid>
</form></body></html>
