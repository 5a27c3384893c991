<%@ Page language="c#" Codebehind="ordermanage_Open_SelectOtherPayment.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.ordermanage_Open_SelectOtherPayment" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>其它支付方式</title><base target="_self">
<script type="text/javascript">function isregname(v){return /^\d+(\.\d{1,2})?$/.test(v);}</script></head><body><form id="Form1" runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:RadioButtonList id="otherpayment" runat="server"></asp:RadioButtonList>
己支付金额 <asp:TextBox id="TextBox1" runat="server"></asp:TextBox><input type="hidden" id="maxmoney" runat="server">
<input type="button" value="确定" onclick="theclick()"> <a id="reload" href="ordermanage_Open_SelectOtherPayment.aspx" runat="server">刷新</a>
</form></body></html>
