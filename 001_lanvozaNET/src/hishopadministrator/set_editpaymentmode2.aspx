<%@ Page language="c#" Codebehind="set_editpaymentmode2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_editpaymentmode2" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>编辑支付方式</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Err" runat="server"></asp:Label>
<p>名称 <asp:TextBox id="name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="请输入支付方式名">*</asp:RequiredFieldValidator><br>
支付范围 <asp:CheckBoxList id="areaid" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList><br>
图片 <asp:TextBox id="nowimages" runat="server"></asp:TextBox> <input type="file" id="File1" runat="server"> <asp:Button id="upimagesbutton" runat="server" Text="上传" CausesValidation="False"></asp:Button><br>
手续费 <asp:TextBox id="paymoney" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="paymoney" ErrorMessage="请输入手续费">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="paymoney" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="手续费应为大于或等于0的数字">*</asp:RangeValidator> <asp:CheckBox id="isbai" runat="server" Text="按百分比"></asp:CheckBox><br>
用于 <asp:CheckBox id="paytype_0" runat="server" Text="购物"></asp:CheckBox> <asp:CheckBox id="paytype_1" runat="server" Text="充值"></asp:CheckBox><br>
<asp:Label id="TYPE" runat="server" Visible="False"></asp:Label><asp:Label id="modeid" runat="server" Visible="False"></asp:Label><asp:Literal id="Literal1" runat="server"></asp:Literal></p>
<asp:Panel id="Panel0" runat="server" Visible="False">邮编 <asp:TextBox id="youbian" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="youbian" ErrorMessage="请输入邮编">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="youbian" ValidationExpression="\d{6}" ErrorMessage="邮编应为6位数字">*</asp:RegularExpressionValidator>
汇款地址 <asp:TextBox id="huikuandizhi" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="huikuandizhi" ErrorMessage="请输入汇款地址">*</asp:RequiredFieldValidator>
收款人 <asp:TextBox id="payee" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="payee" ErrorMessage="请输入收款人">*</asp:RequiredFieldValidator></asp:Panel>
<asp:Panel id="Panel1" runat="server" Visible="False">银行地址 <asp:TextBox id="yinhangdizhi" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="yinhangdizhi" ErrorMessage="请输入银行地址">*</asp:RequiredFieldValidator>
银行名 <asp:TextBox id="yinghangname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="yinghangname" ErrorMessage="请输入银行名">*</asp:RequiredFieldValidator>
帐号 <asp:TextBox id="card" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="card" ErrorMessage="请输入帐号">*</asp:RequiredFieldValidator>
户名 <asp:TextBox id="cardname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="cardname" ErrorMessage="请输入户名">*</asp:RequiredFieldValidator></asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="False">网上银行地址 <asp:TextBox id="netyinhangdizhi" runat="server"></asp:TextBox> 网关 <asp:TextBox id="gatewayuri" runat="server"></asp:TextBox><br>
发送参数 <asp:TextBox id="netkey" runat="server"></asp:TextBox> <asp:RadioButtonList id="netvalues" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="[orderid]" Selected="True">定单号</asp:ListItem><asp:ListItem Value="[totalmoney]">总金额</asp:ListItem><asp:ListItem Value="[datetime]">定单发送日期</asp:ListItem><asp:ListItem Value="-1">自定义</asp:ListItem></asp:RadioButtonList>
<asp:TextBox id="netcustomvalues" runat="server"></asp:TextBox> <asp:Label id="orderidnumlabel" runat="server">位数</asp:Label><asp:TextBox id="orderidnum" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="orderidnum" ValidationGroup="net" ValidationExpression="\d{1,2}" ErrorMessage="位数应为 1-10 之间的值">*</asp:RegularExpressionValidator>
<asp:Button id="addnetalues" runat="server" Text="添加" ValidationGroup="net"></asp:Button> <asp:Label id="Err2" runat="server"></asp:Label>
<asp:DataGrid id="listvalues" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="thekey" HeaderText="参数"></asp:BoundColumn>
<asp:BoundColumn DataField="thevalue" HeaderText="值"></asp:BoundColumn>
<asp:BoundColumn DataField="ordernum" HeaderText="位数"></asp:BoundColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:RadioButtonList id="RadioButtonList3" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">不校验返回</asp:ListItem><asp:ListItem Value="1">校验返回</asp:ListItem></asp:RadioButtonList>
<table id="netmodereturn" runat="server"><tr><td>返回参数 <asp:TextBox id="netreturnkey" runat="server"></asp:TextBox> 值 <asp:TextBox id="netreturnvalues" runat="server"></asp:TextBox> <asp:Button id="addreturnvalues" runat="server" Text="添加" CausesValidation="False"></asp:Button> <asp:Label id="Err3" runat="server"></asp:Label>
<asp:DataGrid id="listreturnvalues" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="thekey" HeaderText="参数"></asp:BoundColumn>
<asp:BoundColumn DataField="thevalue" HeaderText="值"></asp:BoundColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid></td></tr></table></asp:Panel>
<asp:Panel id="Panel3" runat="server" Visible="False"></asp:Panel>
<asp:Panel id="Panel4" runat="server" Visible="False"></asp:Panel>
<asp:Panel id="Panel5" runat="server" Visible="False"></asp:Panel>
<asp:Panel id="Panel6" runat="server" Visible="False">商户号 <asp:TextBox id="ipay_no" runat="server"></asp:TextBox> 密钥 <asp:TextBox id="ipay_pass" runat="server"></asp:TextBox> 网关 <asp:TextBox id="ipay_getway" runat="server"></asp:TextBox> 返回地址 <asp:Literal id="ipay_returnurl" runat="server"></asp:Literal></asp:Panel>
<asp:Panel id="Panel7" runat="server" Visible="False">网关 <asp:TextBox id="onestpay_getgay" runat="server"></asp:TextBox> 用户名 <asp:TextBox id="onepay_username" runat="server"></asp:TextBox></asp:Panel>
<asp:Panel id="Panel8" runat="server" Visible="False"></asp:Panel>
<asp:Panel id="Panel9" runat="server" Visible="False">收款人 <asp:TextBox id="west_payee" runat="server"></asp:TextBox> 地址 <asp:TextBox id="west_addree" runat="server"></asp:TextBox></asp:Panel>
<asp:Panel id="Panel10" runat="server" Visible="False">网关 <asp:TextBox id="_8848_getway" runat="server"></asp:TextBox> 商户号 <asp:TextBox id="_8848_no" runat="server"></asp:TextBox> <asp:CheckBox id="_8848_check" runat="server" Text="校验"></asp:CheckBox></asp:Panel>
<asp:Panel id="Panel11" runat="server" Visible="False">商户号 <asp:TextBox id="chinaebank_no" runat="server"></asp:TextBox> 密钥 <asp:TextBox id="chinaebank_pass" runat="server"></asp:TextBox> 网关 <asp:TextBox id="chinaebank_getway" runat="server"></asp:TextBox></asp:Panel>
<asp:Panel id="Panel12" runat="server" Visible="False">商户号 <asp:TextBox id="oips_no" runat="server"></asp:TextBox> 网关 <asp:TextBox id="oips_getway" runat="server"></asp:TextBox> 返回地址 <asp:Literal id="oips_returnurl" runat="server"></asp:Literal></asp:Panel>
<asp:Panel id="Panel13" runat="server" Visible="False">商户号 <asp:TextBox id="westpay_no" runat="server"></asp:TextBox> 网关 <asp:TextBox id="westpay_getway" runat="server"></asp:TextBox></asp:Panel>
<asp:Panel id="Panel14" runat="server" Visible="False">帐号 <asp:TextBox id="paypal_no" runat="server"></asp:TextBox> 网关 <asp:TextBox id="paypal_getway" runat="server"></asp:TextBox></asp:Panel>
<asp:Panel id="Panel15" runat="server" Visible="False">商户号 <asp:TextBox id="payex_no" runat="server"></asp:TextBox> 密钥 <asp:TextBox id="payex_pass" runat="server"></asp:TextBox> 网关 <asp:TextBox id="payex_getway" runat="server"></asp:TextBox></asp:Panel>
<p><uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Button id="addpaymentmode" runat="server" Text="保存"></asp:Button> <asp:Label id="adderr" runat="server"></asp:Label></p>
</form></body></html>
