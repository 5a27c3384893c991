<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopascx.WebForm1" %>
<html><body></body></html>
