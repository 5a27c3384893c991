<%@ Page language="c#" Codebehind="setup_5.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Setup.setup_5" %>
<html><head><title>安装向导 - 完成</title></head>
<body>安装完成。<a href="../default.aspx">进入商店首页</a></body></html>
