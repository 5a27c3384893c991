<%@ Page language="c#" Codebehind="vieworder_all_print.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.Vieworder_all_print" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="vieworder_orderid" Src="../Newindex/vieworder_orderid.ascx" %>
<html><head><asp:Literal id="title" runat="server"></asp:Literal></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<uc1:vieworder_orderid id="vieworder_orderid" runat="server" isadminview="True"></uc1:vieworder_orderid>
<table id="paymentareatable" runat="server"><tr><td><asp:Label id="paymentareaErr" runat="server"></asp:Label></td></tr></table><table id="delivergoodstable" runat="server"><tr><td><asp:Label id="delivergoodsErr" runat="server"></asp:Label></td></tr></table><table id="paymentmodetable" runat="server"><tr><td><asp:Label id="paymentmodeErr" runat="server"></asp:Label></td></tr></table>
</form></body></html>
