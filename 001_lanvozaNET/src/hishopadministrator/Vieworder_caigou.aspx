<%@ Page language="c#" Codebehind="Vieworder_caigou.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_caigou" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
²É¹ºµ¥ <asp:Literal id="orderid2" runat="server"></asp:Literal>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
</form></body></html>
