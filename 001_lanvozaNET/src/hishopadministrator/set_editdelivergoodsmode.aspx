<%@ Page language="c#" Codebehind="set_editdelivergoodsmode.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_editdelivergoodsmode" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>编辑配送方式</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Err" runat="server"></asp:Label>
<p><asp:RadioButtonList id="type" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">一般配送方式</asp:ListItem><asp:ListItem Value="1">送货上门/用户自提方式</asp:ListItem><asp:ListItem Value="2">实时配送方式</asp:ListItem></asp:RadioButtonList><asp:Label id="modeid" runat="server" Visible="False"></asp:Label><br>
名称 <asp:TextBox id="name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="name" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
范围 <asp:CheckBoxList id="areaid" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList><br>
费用 <asp:TextBox id="money" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="money" ErrorMessage="请输入费用">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="money" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="费用必须为数字">*</asp:RangeValidator><br>
时间 <asp:TextBox id="times" runat="server"></asp:TextBox><br>
<asp:RadioButtonList id="delivertype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">不计算物流费</asp:ListItem><asp:ListItem Value="1">按重量</asp:ListItem><asp:ListItem Value="2">按数量</asp:ListItem></asp:RadioButtonList>
<asp:RadioButtonList id="deliver_inputtype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">单价</asp:ListItem><asp:ListItem Value="1">公式</asp:ListItem></asp:RadioButtonList>
<asp:TextBox id="money2" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="money2" ErrorMessage="请输入费用">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="money2" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="费用必须为数字">*</asp:RangeValidator> <asp:TextBox id="input_gongshi" runat="server"></asp:TextBox> <asp:Literal id="Literal1" runat="server">元/1000克</asp:Literal><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="adddelivergoodsmode" runat="server" Text="保存"></asp:Button> <asp:Label id="adderr" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
