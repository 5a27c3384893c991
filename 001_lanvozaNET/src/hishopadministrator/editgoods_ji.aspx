<%@ Page language="c#" Codebehind="editgoods_ji.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.editgoods_ji" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>商品</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label1" runat="server"></asp:Label><br>
<asp:Label id="goodsid" runat="server" Visible="False"></asp:Label><br>
商品编号 <asp:TextBox id="goodsno" runat="server"></asp:TextBox><br>
商品名称 <asp:TextBox id="goodsname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsname" ErrorMessage="请输入商品名称" >*</asp:RequiredFieldValidator><br>
主分类 <asp:DropDownList id="Goodstype" runat="server" AutoPostBack="True"></asp:DropDownList><br>
子分类 <asp:DropDownList id="Goodstype2" runat="server" AutoPostBack="True"></asp:DropDownList><br>
次子分类 <asp:DropDownList id="Goodstype3" runat="server"></asp:DropDownList><br>
商品类型 <asp:DropDownList id="goodskind" runat="server"><asp:ListItem Value="0">普通商品</asp:ListItem><asp:ListItem Value="1">点卡</asp:ListItem></asp:DropDownList><br>
厂商 <asp:TextBox id="goodsinc" runat="server"></asp:TextBox><br>
供应商 <asp:TextBox id="goodssupplier" runat="server"></asp:TextBox><br>
市场价 <asp:TextBox id="money" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="money" ErrorMessage="市场价格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
价格 <asp:TextBox id="goodsmoney" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="goodsmoney" ErrorMessage="请输入价格" >*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator6" runat="server" ControlToValidate="goodsmoney" ErrorMessage="价格格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
会员价 <asp:TextBox id="goodsmoney2" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="goodsmoney2" ErrorMessage="会员价格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><asp:CustomValidator id="CustomValidator1" runat="server" ControlToValidate="goodsmoney2" ErrorMessage="会员价不对" >*</asp:CustomValidator><br>
VIP价 <asp:TextBox id="goodsmoneyvip" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator7" runat="server" ControlToValidate="goodsmoneyvip" ErrorMessage="VIP价格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
<asp:Literal id="agentonename" runat="server"></asp:Literal>  <asp:TextBox id="agentonemoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="agentonemoney" ErrorMessage="价格格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
<asp:Literal id="agenttwoname" runat="server"></asp:Literal>  <asp:TextBox id="agenttwomoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="agenttwomoney" ErrorMessage="价格格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
<asp:Literal id="agentthreename" runat="server"></asp:Literal>  <asp:TextBox id="agentthreemoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="agentthreemoney" ErrorMessage="价格格式不对" ValidationExpression="\d+(\.\d{1,2})?">*</asp:RegularExpressionValidator><br>
<asp:CheckBox id="stocknum" runat="server" Text="不限库存"></asp:CheckBox><br>
库存 <asp:TextBox id="stocknum2" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="stocknum2" ErrorMessage="请输入库存" >*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator3" runat="server" ControlToValidate="stocknum2" ErrorMessage="库存为整数" Type="Integer" MinimumValue="-1" MaximumValue="2000000000">*</asp:RangeValidator><br>
重量(克) <asp:TextBox id="heft" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="heft" ErrorMessage="请输入重量" >*</asp:RequiredFieldValidator><asp:RangeValidator id="Rangevalidator4" runat="server" ControlToValidate="heft" ErrorMessage="重量为数字" Type="Double" MinimumValue="0" MaximumValue="100000000">*</asp:RangeValidator><br>
<asp:CheckBox id="visible" runat="server" Text="显示" Checked="True"></asp:CheckBox><br>
<asp:CheckBox id="goodstop" runat="server" Text="推荐"></asp:CheckBox><br>
<input type="file" id="File2" runat="server"><br>
<input type="button" id="Button2" value="上传小图" runat="server" causesvalidation="false"><br>
小图 <asp:TextBox id="goodsimages" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="goodsimages" ErrorMessage="请上传商品图片" >*</asp:RequiredFieldValidator><br>
<asp:Label id="viewimage" runat="server"></asp:Label><br>
<input type="button" id="upbigimages" value="上传大图" runat="server" causesvalidation="false"><br>
大图 <asp:TextBox id="goodsbigimage" runat="server"></asp:TextBox><br>
<asp:Label id="viewimage2" runat="server"></asp:Label><br>
<asp:Button id="Button3" runat="server" Text="上传更多图片" CausesValidation="False"></asp:Button><br>
<asp:DataGrid id="moreimageslist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="id2" HeaderText="文件"></asp:BoundColumn>
<asp:BoundColumn DataField="url" HeaderText="图"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="url" DataNavigateUrlFormatString="../{0}" Target="_blank"></asp:HyperLinkColumn>
<asp:TemplateColumn HeaderText="显示"><ItemTemplate> <asp:CheckBox runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid><br>
简介 <asp:TextBox id="goodstext" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox><br>
<asp:RadioButtonList id="goodstextinputtype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList><br>
详细介绍 <asp:TextBox id="goodstext2" runat="server" TextMode="MultiLine" Rows="6" Columns="60"></asp:TextBox><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:Label id="oldgoodsbigimage" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodsimages" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodstypeid" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodstype2id" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodstype3id" runat="server" Visible="False"></asp:Label><br>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><br>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button>
</form></body></html>
