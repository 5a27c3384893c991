<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.WebForm1" %>
<html>
<head><div id="css" runat="server"></div></head>
<body>
<table id="allpage" runat="server"><tr><td>
<div id="nogoods" runat="server"></div>
</td></tr></table>
<div id="processed" runat="server"></div>
</body>
</html>
