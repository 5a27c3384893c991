<%@ Page language="c#" Codebehind="set_customorder_edit.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_customorder_edit" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>编辑订单附加选项</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>标题 <asp:TextBox id="biaoti" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="biaoti" ErrorMessage="请输入标题">*</asp:RequiredFieldValidator>
<asp:RadioButtonList id="selecttype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0">单项选择</asp:ListItem><asp:ListItem Value="1">多项选择</asp:ListItem></asp:RadioButtonList><br>
说明 <asp:TextBox id="thetext" runat="server" TextMode="MultiLine"></asp:TextBox></p>
<asp:DataGrid id="selectlist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="thevalue" HeaderText="选项"></asp:BoundColumn>
<asp:BoundColumn DataField="themoney" HeaderText="价格"></asp:BoundColumn>
<asp:BoundColumn DataField="thedefault" HeaderText="默认"></asp:BoundColumn>
<asp:ButtonColumn CausesValidation="False" CommandName="setdefault"></asp:ButtonColumn>
<asp:BoundColumn DataField="theimages" HeaderText="图片"></asp:BoundColumn>
<asp:BoundColumn DataField="isuserinput" HeaderText="用户输入"></asp:BoundColumn>
<asp:BoundColumn DataField="userinputbiaoti" HeaderText="输入标题"></asp:BoundColumn>
<asp:BoundColumn DataField="userinputisnull" HeaderText="可为空"></asp:BoundColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>选项 <asp:TextBox id="thevalue" runat="server"></asp:TextBox> 价格 <asp:TextBox id="themoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="validator_themoney" runat="server" ControlToValidate="themoney" ValidationGroup="sel" ValidationExpression="\d+(\.\d+)?%?" ErrorMessage="价格应为数字或百分比">*</asp:RegularExpressionValidator>
图片 <input type="file" id="FILE1" runat="server">
<asp:CheckBox id="isuserinput" runat="server" AutoPostBack="True" Text="用户输入"></asp:CheckBox> <asp:TextBox id="userinputbiaoti" runat="server" Enabled="False"></asp:TextBox> <asp:CheckBox id="userinputisnull" runat="server" Enabled="False" Text="可为空"></asp:CheckBox>
<asp:Button id="addnewselect" runat="server" Text="添加选项" ValidationGroup="sel"></asp:Button><br>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label></p>
</form></body></html>
