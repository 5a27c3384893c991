<%@ Page language="c#" Codebehind="set_goodsmoremoney.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_goodsmoremoney" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>¸½¼Ó¼Û¸ñ</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="nowuser" runat="server"></asp:Label> <asp:TextBox id="searchgoodsname" runat="server"></asp:TextBox> <asp:Button id="searchclick" runat="server" Text="ËÑË÷"></asp:Button>
<asp:DataGrid id="DataGrid2" runat="server"></asp:DataGrid>
</form></body></html>
