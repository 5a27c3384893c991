<%@ Page language="c#" Codebehind="set_delivergoodsmode.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_delivergoodsmode" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>配送方式</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Err" runat="server"></asp:Label>
<asp:DataGrid id="arealist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="配送方式"></asp:BoundColumn>
<asp:BoundColumn DataField="type" HeaderText="类型" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:HyperLinkColumn Text="详细" DataNavigateUrlField="id" DataNavigateUrlFormatString="set_editdelivergoodsmode.aspx?id={0}"></asp:HyperLinkColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p><asp:RadioButtonList id="type" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">一般配送方式</asp:ListItem><asp:ListItem Value="1">送货上门/用户自提方式</asp:ListItem><asp:ListItem Value="2">实时配送方式</asp:ListItem></asp:RadioButtonList> <asp:Literal id="deliver_type_readme" runat="server"></asp:Literal><br>
名称 <asp:TextBox id="name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="name" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator><br>
范围 <asp:CheckBoxList id="areaid" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList><br>
费用 <asp:TextBox id="money" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="money" ErrorMessage="请输入费用">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="money" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="费用必须为数字">*</asp:RangeValidator><br>
时间 <asp:TextBox id="times" runat="server"></asp:TextBox><br>
<asp:RadioButtonList id="delivertype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">不计算物流费</asp:ListItem><asp:ListItem Value="1">按重量</asp:ListItem><asp:ListItem Value="2">按数量</asp:ListItem></asp:RadioButtonList>
<asp:RadioButtonList id="deliver_inputtype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">单价</asp:ListItem><asp:ListItem Value="1">公式</asp:ListItem></asp:RadioButtonList>
<asp:TextBox id="money2" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="money2" ErrorMessage="请输入费用">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="money2" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="费用必须为数字">*</asp:RangeValidator> <asp:TextBox id="input_gongshi" runat="server"></asp:TextBox> <asp:Literal id="Literal1" runat="server">元/1000克</asp:Literal><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="adddelivergoodsmode" runat="server" Text="添加"></asp:Button> <asp:Label id="adderr" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
