<%@ Page language="c#" Codebehind="edit_adxml.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.edit_adxml" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>编辑广告</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>ID <asp:Label id="NowadsID" runat="server"></asp:Label> 广告位 <asp:DropDownList id="xmlfile" runat="server"><asp:ListItem Value="topads1">顶部广告1</asp:ListItem><asp:ListItem Value="topads2">顶部广告2</asp:ListItem><asp:ListItem Value="leftads1">左栏广告1</asp:ListItem><asp:ListItem Value="leftads2">左栏广告2</asp:ListItem><asp:ListItem Value="leftads3">左栏广告3</asp:ListItem><asp:ListItem Value="leftads4">左栏广告4</asp:ListItem><asp:ListItem Value="leftads5">左栏广告5</asp:ListItem><asp:ListItem Value="leftclassads1">左分类广告1</asp:ListItem><asp:ListItem Value="leftclassads2">左分类广告2</asp:ListItem><asp:ListItem Value="leftclassads3">左分类广告3</asp:ListItem><asp:ListItem Value="leftclassads4">左分类广告4</asp:ListItem><asp:ListItem Value="rightads1">右栏广告1</asp:ListItem><asp:ListItem Value="rightads2">右栏广告2</asp:ListItem><asp:ListItem Value="rightads3">右栏广告3</asp:ListItem><asp:ListItem Value="rightads4">右栏广告4</asp:ListItem><asp:ListItem Value="rightads5">右栏广告5</asp:ListItem><asp:ListItem Value="rightads6">右栏广告6</asp:ListItem><asp:ListItem Value="rightads7">右栏广告7</asp:ListItem><asp:ListItem Value="rightads8">右栏广告8</asp:ListItem></asp:DropDownList><br>
<asp:RadioButtonList id="selectads" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">图片/Flash</asp:ListItem><asp:ListItem Value="1">HTML</asp:ListItem></asp:RadioButtonList><br>
<asp:Label id="adstext" runat="server">广告图片</asp:Label> <asp:TextBox id="Adsimagesurl" runat="server"></asp:TextBox> <input type="file" id="filename" runat="server"><input type="button" id="upfile" runat="server" value="上传"><br>
<asp:Label id="HTMLADSReadme" runat="server" Visible="False">HTML广告内容</asp:Label><uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server" Visible="False"></uc1:CreatHtmlnow><br>
显示频率(0-100) <asp:TextBox id="impressions" runat="server"></asp:TextBox><br>
链接 <asp:TextBox id="navigateurl" runat="server"></asp:TextBox><br>
说明 <asp:TextBox id="alternatetext" runat="server"></asp:TextBox><br>
宽 <asp:TextBox id="imagewidth" runat="server"></asp:TextBox> 高 <asp:TextBox id="imagehigh" runat="server"></asp:TextBox><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<asp:Button id="addxmlads" runat="server" Text="修改"></asp:Button> <asp:Label id="addfanweierr" runat="server"></asp:Label> <asp:Label id="err" runat="server"></asp:Label></p>
</form></body></html>
