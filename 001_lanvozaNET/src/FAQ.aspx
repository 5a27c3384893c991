<%@ Page language="c#" Codebehind="FAQ.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.theFAQ" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<html><head><span id="titli" runat="server"></span><span id="css" runat="server"></span></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<div id="nogoods" runat="server"></div>
<table id="allpage" runat="server"><tr><td><asp:Label id="biaoti" runat="server">ฮสด๐ผฏ</asp:Label>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="questionlist" runat="server" AutoGenerateColumns="False" ShowHeader="False" AllowPaging="True" PageSize="10">
<Columns><asp:TemplateColumn><ItemTemplate><asp:Label id="question" runat="server"></asp:Label><br><asp:Label id="answer" runat="server"></asp:Label></ItemTemplate></asp:TemplateColumn></Columns>
</asp:DataGrid></td></tr></table>
<div id="processed" runat="server"></div>
</form></body></html>
