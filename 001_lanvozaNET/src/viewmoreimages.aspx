<%@ Page language="c#" Codebehind="lanvoza.NET.viewmoreimages.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewmoreimages" %>
<html><body><div id="mylabel" runat="server"></div></body></html>
