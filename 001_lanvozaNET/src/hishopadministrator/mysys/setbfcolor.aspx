<%@ Page language="c#" Codebehind="setbfcolor.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.mysys.setbfcolor" %>
<html><body><form runat="server"></form></body></html>
