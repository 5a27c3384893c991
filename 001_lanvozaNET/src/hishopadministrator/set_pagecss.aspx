<%@ Page language="c#" Codebehind="set_pagecss.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_pagecss" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>样式颜色</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="err" runat="server" Visible="False"></asp:Label>
<p>字体 <asp:DropDownList id="fontcss" runat="server" AutoPostBack="True"><asp:ListItem Value="body">页面</asp:ListItem><asp:ListItem Value="a--link">链接</asp:ListItem><asp:ListItem Value="a--visited">已访问链接</asp:ListItem><asp:ListItem Value="a--hover">鼠标经过链接</asp:ListItem></asp:DropDownList>
颜色 <asp:TextBox id="color" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="color" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
大小 <asp:TextBox id="font_size" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="font_size" ValidationExpression="\d+(px|pt)?" ErrorMessage="大小格式不对">*</asp:RegularExpressionValidator>
<asp:DropDownList id="font_weight" runat="server"><asp:ListItem Value="bold">粗体</asp:ListItem><asp:ListItem Value="normal">正常</asp:ListItem></asp:DropDownList>
<asp:DropDownList id="text_decoration" runat="server"><asp:ListItem Value="none">无</asp:ListItem><asp:ListItem Value="underline">下划线</asp:ListItem><asp:ListItem Value="overline">上划线</asp:ListItem><asp:ListItem Value="line-through">删除线</asp:ListItem></asp:DropDownList>
<asp:Button id="ylfont" runat="server" Text="预览"></asp:Button><asp:Button id="upfontcss" runat="server" Text="修改"></asp:Button> <asp:Label id="viewfont" runat="server">文字</asp:Label></p>
<p>背景 <asp:DropDownList id="bkcss" runat="server" AutoPostBack="True"><asp:ListItem Value="body">页面</asp:ListItem></asp:DropDownList>
颜色 <asp:TextBox id="background_color" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="background_color" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
图片 <asp:TextBox id="background_image" runat="server"></asp:TextBox><asp:Label id="oldbackground_image" runat="server" Visible="False"></asp:Label>
<input type="file" id="File1" runat="server"><asp:Button id="button1" runat="server" Text="上传" CausesValidation="False"></asp:Button>
<asp:Button id="ylbk" runat="server" Text="预览"></asp:Button><asp:Button id="upbkcss" runat="server" Text="修改"></asp:Button></p>
<table id="viewtables" runat="server"><tr><td>背景</td></tr></table>
<p>页边距 上<asp:TextBox id="MARGIN_TOP" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator4" runat="server" ControlToValidate="MARGIN_TOP" ValidationExpression="\d*" ErrorMessage="页边距必须为数字">*</asp:RegularExpressionValidator>
左<asp:TextBox id="MARGIN_LEFT" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator5" runat="server" ControlToValidate="MARGIN_LEFT" ValidationExpression="\d*" ErrorMessage="页边距必须为数字">*</asp:RegularExpressionValidator>
下<asp:TextBox id="MARGIN_BOTTOM" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator6" runat="server" ControlToValidate="MARGIN_BOTTOM" ValidationExpression="\d*" ErrorMessage="页边距必须为数字">*</asp:RegularExpressionValidator>
右<asp:TextBox id="MARGIN_RIGHT" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator7" runat="server" ControlToValidate="MARGIN_RIGHT" ValidationExpression="\d*" ErrorMessage="页边距必须为数字">*</asp:RegularExpressionValidator>
<asp:Button id="upbian" runat="server" Text="修改"></asp:Button></p>
<p>商品图片 边框<asp:TextBox id="goodsimageborder" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator8" runat="server" ControlToValidate="goodsimageborder" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
阴影<asp:TextBox id="goodsimageyinying" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator9" runat="server" ControlToValidate="goodsimageyinying" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
背景<asp:TextBox id="goodsimagebackgroundcolor" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator10" runat="server" ControlToValidate="goodsimagebackgroundcolor" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
外框<asp:TextBox id="goodsimagebordercolor2" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator11" runat="server" ControlToValidate="goodsimagebordercolor2" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
<asp:Button id="ylimageborder" runat="server" Text="预览"></asp:Button><asp:Button id="upimageborder" runat="server" Text="修改"></asp:Button></p>
<p>表格 <asp:RadioButtonList id="selectrightorleft" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="righttablestyle" Selected="True">右栏</asp:ListItem><asp:ListItem Value="lefttablestyle">左栏</asp:ListItem></asp:RadioButtonList>
边框<asp:TextBox id="righttablestyle_border" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator12" runat="server" ControlToValidate="righttablestyle_border" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
背景<asp:TextBox id="righttablestyle_background_color" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator15" runat="server" ControlToValidate="righttablestyle_background_color" ValidationExpression="#?\w*" ErrorMessage="颜色格式不对">*</asp:RegularExpressionValidator>
<asp:Button id="ylrighttablestyle" runat="server" Text="预览"></asp:Button><asp:Button id="uprighttablestyle" runat="server" Text="修改"></asp:Button></p>
<p>标题 <asp:DropDownList id="biaoticss" runat="server" AutoPostBack="True"><asp:ListItem Value="biaoti">标题</asp:ListItem></asp:DropDownList>
滤镜 <asp:TextBox id="filter" runat="server"></asp:TextBox><asp:DropDownList id="filterlist" runat="server" AutoPostBack="True"><asp:ListItem Value="">无</asp:ListItem><asp:ListItem Value="glow(color=#ffffff,strength=2)">发光</asp:ListItem><asp:ListItem Value="shadow(color=#999999,direction=135)">阴影</asp:ListItem></asp:DropDownList>
<asp:Button id="ylfilter" runat="server" Text="预览"></asp:Button><asp:Button id="upfilter" runat="server" Text="修改"></asp:Button> <asp:Label id="viewfifle" runat="server">标题</asp:Label></p>
<p><asp:Button id="upxml2css" runat="server" Text="生成CSS"></asp:Button></p>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary>
</form></body></html>
