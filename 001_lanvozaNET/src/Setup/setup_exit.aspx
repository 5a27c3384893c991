<%@ Page language="c#" AutoEventWireup="false" %>
<html><head><title>安装向导</title></head>
<body>您没有同意许可协议,安装已退出。<a href="default.aspx">重新开始</a></body></html>
