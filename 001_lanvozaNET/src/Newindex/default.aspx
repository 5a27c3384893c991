<%@ Page language="c#" Codebehind="default.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Newindex._default" %>
<html><body></body></html>
