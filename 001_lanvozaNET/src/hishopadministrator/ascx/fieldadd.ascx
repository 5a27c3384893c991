<%@ Control Language="c#" AutoEventWireup="false" Codebehind="fieldadd.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.ascx.fieldadd" %>
<asp:RadioButtonList id="selectextattribtype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0" Selected="True">自行添加</asp:ListItem><asp:ListItem Value="1">收货人属性</asp:ListItem></asp:RadioButtonList>
<asp:Panel id="Panel1" runat="server">
<table id="Table5" runat="server"><tr><td>
分类 <asp:TextBox id="tablename" runat="server" ReadOnly="True"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tablename" ErrorMessage="没有分类">*</asp:RequiredFieldValidator>
<asp:Label id="tableid" runat="server" Visible="False"></asp:Label><asp:Label id="id" runat="server" Visible="False"></asp:Label><asp:Label id="fieldname" runat="server" Visible="False"></asp:Label><asp:Label id="oldfieldname" runat="server" Visible="False"></asp:Label><asp:Label id="oldfieldsize" runat="server" Visible="False"></asp:Label><asp:Label id="oldfieldtype" runat="server" Visible="False"></asp:Label><asp:Label id="oldgoodstabletype" runat="server" Visible="False"></asp:Label><br>
属性名 <asp:TextBox id="fieldnamechina" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="fieldnamechina" ErrorMessage="请输入属性名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="fieldnamechina" ValidationExpression="[^'&quot;&lt;&gt;]{1,50}" ErrorMessage="属性名不能含引号或尖括号">*</asp:RegularExpressionValidator><br>
输入方式 <asp:RadioButtonList id="goodstabletype" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList><br>
类型 <asp:DropDownList id="fieldtype" runat="server" AutoPostBack="True"><asp:ListItem Value="varchar">文本</asp:ListItem><asp:ListItem Value="int">整形数字</asp:ListItem><asp:ListItem Value="float">浮点数字</asp:ListItem><asp:ListItem Value="datetime">日期</asp:ListItem><asp:ListItem Value="text">备注</asp:ListItem></asp:DropDownList>
长度 <asp:TextBox id="fieldsize" runat="server">255</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="fieldsize" ErrorMessage="请输入长度">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="fieldsize" Type="Integer" MinimumValue="1" MaximumValue="4000" ErrorMessage="长度为1-4000">*</asp:RangeValidator><br>
搜索条件 <asp:RadioButtonList id="issearch" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:RadioButtonList>
<asp:CheckBox id="isuserselect" runat="server" Text="顾客可选"></asp:CheckBox><br>
说明 <asp:TextBox id="fieldtext" runat="server" TextMode="MultiLine"></asp:TextBox>
</td></tr></table>
<table id="type0" runat="server"><tr><td>
默认值 <asp:TextBox id="thedefault" runat="server"></asp:TextBox> <asp:CheckBox id="isnull" runat="server" Text="可以为空" Checked="True"></asp:CheckBox>
</td></tr></table>
<table id="type1" runat="server"><tr><td>
选项值 <asp:TextBox id="goodstableSelectthevalue" runat="server"></asp:TextBox> 价格 <asp:TextBox id="defaultmoney" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="defaultmoney" ErrorMessage="请输入价格">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="defaultmoney" Type="Double" MinimumValue="-100000000" MaximumValue="100000000" ErrorMessage="价格必须为数字">*</asp:RangeValidator>
<asp:Button id="addgoodstableSelectthevalue" runat="server" Text="添加"></asp:Button><br>
批量(逗号分隔) <asp:TextBox id="goodstableSelectthevalue2" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Regularexpressionvalidator6" runat="server" ControlToValidate="goodstableSelectthevalue2" ValidationExpression="[^']*" ErrorMessage="选项值不能含单引号">*</asp:RegularExpressionValidator>
<asp:Button id="addgoodstableSelectthevalue2" runat="server" Text="批量添加"></asp:Button>
</td></tr></table>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="goodstableSelectlist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="thevalue" HeaderText="选项值"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="1">否</asp:ListItem><asp:ListItem Value="0">是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="显示值"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="defaultmoney" HeaderText="价格"></asp:BoundColumn>
<asp:BoundColumn DataField="thedefault" HeaderText="默认" ReadOnly="True"></asp:BoundColumn>
<asp:ButtonColumn Text="设为默认" CommandName="Select"></asp:ButtonColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="Button1" runat="server" Text="添加属性"></asp:Button><asp:Button id="xiugai" runat="server" Text="修改属性" Visible="False"></asp:Button>
<asp:Label id="Err2" runat="server" Visible="False"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</asp:Panel>
<asp:Panel id="Panel2" runat="server" Visible="False"></asp:Panel>
