<%@ Page language="c#" Codebehind="System_SelectOtherPayment1.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Newindex.System_SelectOtherPayment1" %>
<html><head><base target="_self"></head><body><form id="Form1" method="post" runat="server"><asp:RadioButtonList id="otherpayment" runat="server"></asp:RadioButtonList><input type="button" value="OK" onclick="theclick()"></form></body></html>
