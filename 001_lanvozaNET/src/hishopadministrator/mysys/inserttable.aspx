<%@ Page language="c#" Codebehind="inserttable.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.mysys.inserttable" %>
<html><body><form runat="server"></form></body></html>
