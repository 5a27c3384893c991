<%@ Page language="c#" Codebehind="Vieworder_fahuo.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_fahuo" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
发货单 <asp:Literal id="orderid2" runat="server"></asp:Literal><br>
发货人 <asp:Literal id="fahuo_name" runat="server"></asp:Literal> 单位 <asp:Literal id="fahuo_danwei" runat="server"></asp:Literal><br>
地址 <asp:Literal id="fahuo_address" runat="server"></asp:Literal> 邮编 <asp:Literal id="fahuo_post" runat="server"></asp:Literal> 电话 <asp:Literal id="fahuo_tel" runat="server"></asp:Literal>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
</form></body></html>
