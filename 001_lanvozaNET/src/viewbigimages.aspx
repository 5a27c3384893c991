<%@ Page language="c#" Codebehind="lanvoza.NET.viewbigimages.cs" AutoEventWireup="false" Inherits="lanvoza.NET.viewbigimages" %>
<html><body><div id="imageurl" runat="server"></div></body></html>
