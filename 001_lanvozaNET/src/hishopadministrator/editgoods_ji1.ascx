<%@ Control Language="c#" AutoEventWireup="false" Codebehind="editgoods_ji1.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.editgoods_ji1" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<asp:Label id="Label1" runat="server"></asp:Label><br>
<asp:Label id="goodsid" runat="server" Visible="False"></asp:Label><br>
商品编号 <asp:TextBox id="goodsno" runat="server"></asp:TextBox><br>
商品名称 <asp:TextBox id="goodsname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsname" ErrorMessage="请输入商品名称" >*</asp:RequiredFieldValidator><br>
主分类 <asp:DropDownList id="Goodstype" runat="server" AutoPostBack="True"></asp:DropDownList><br>
子分类 <asp:DropDownList id="Goodstype2" runat="server" AutoPostBack="True"></asp:DropDownList><br>
次子分类 <asp:DropDownList id="Goodstype3" runat="server"></asp:DropDownList><br>
厂商 <asp:TextBox id="goodsinc" runat="server"></asp:TextBox><br>
市场价 <asp:TextBox id="money" runat="server"></asp:TextBox><asp:RangeValidator id="Rangevalidator2" runat="server" ControlToValidate="money" ErrorMessage="市场价为数字" Type="Double" MinimumValue="0" MaximumValue="100000000">*</asp:RangeValidator><br>
价格 <asp:TextBox id="goodsmoney" runat="server"></asp:TextBox><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="goodsmoney" ErrorMessage="价格为数字" Type="Double" MinimumValue="0" MaximumValue="100000000">*</asp:RangeValidator><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="goodsmoney" ErrorMessage="请输入价格" >*</asp:RequiredFieldValidator><br>
<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">会员价</asp:ListItem><asp:ListItem Value="1">折扣</asp:ListItem></asp:RadioButtonList><br>
会员价 <asp:TextBox id="goodsmoney2" runat="server"></asp:TextBox><asp:CompareValidator id="goodsmoney2v2" runat="server" ControlToValidate="goodsmoney2" ErrorMessage="会员价不能高于价格" ControlToCompare="goodsmoney" Operator="LessThanEqual" Type="Double">*</asp:CompareValidator><asp:RangeValidator id="goodsmoney2v1" runat="server" ControlToValidate="goodsmoney2" ErrorMessage="会员价为数字" Type="Double" MinimumValue="0" MaximumValue="100000000">*</asp:RangeValidator><br>
<asp:Label id="goodsmoney2label" runat="server"></asp:Label><br>
折扣 <asp:TextBox id="goodsadio" runat="server"></asp:TextBox><asp:RangeValidator id="goodsadiov1" runat="server" ControlToValidate="goodsadio" ErrorMessage="折扣为0.1-10" Type="Double" MinimumValue="0.1" MaximumValue="10">*</asp:RangeValidator><br>
<asp:Label id="goodsadiolabel" runat="server"></asp:Label><br>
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
<asp:Label id="oldgoodstype3id" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodstype2id" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="oldgoodstypeid" runat="server" Visible="False"></asp:Label><br>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button><br>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
