<%@ Page language="c#" Codebehind="setcolor.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.mysys.setcolor" %>
<html><body><form runat="server"></form></body></html>
