<%@ Page language="c#" Codebehind="writehtml.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.mysys.writehtml" %>
<html><body><form runat="server"><input type="button" id="Button1" runat="server" value="È·¶¨"></form></body></html>
