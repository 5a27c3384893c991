<%@ Page language="c#" Codebehind="set_usergrade.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_usergrade" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>会员等级</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="themoney" HeaderText="等级金额"></asp:BoundColumn>
<asp:BoundColumn DataField="thevalue" HeaderText="等级名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="价格类型"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">优惠价</asp:ListItem><asp:ListItem Value="1">一级代理价</asp:ListItem><asp:ListItem Value="2">二级代理价</asp:ListItem><asp:ListItem Value="-1">市场价</asp:ListItem><asp:ListItem Value="-2">进价</asp:ListItem><asp:ListItem Value="-3">VIP价</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="Err2" runat="server"></asp:Label>
<p>等级金额 <asp:TextBox id="themoney" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="themoney" ErrorMessage="请输入等级金额">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="themoney" Type="Integer" MinimumValue="1" MaximumValue="2000000000" ErrorMessage="等级金额必须是个正整数">*</asp:RangeValidator>
等级名称 <asp:TextBox id="thevalue" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="thevalue" ErrorMessage="请输入等级名称">*</asp:RequiredFieldValidator>
<asp:DropDownList id="usermoneytype" runat="server"><asp:ListItem Value="0">优惠价</asp:ListItem><asp:ListItem Value="1">一级代理价</asp:ListItem><asp:ListItem Value="2">二级代理价</asp:ListItem><asp:ListItem Value="-1">市场价</asp:ListItem><asp:ListItem Value="-2">进价</asp:ListItem><asp:ListItem Value="-3">VIP价</asp:ListItem></asp:DropDownList> <asp:Button id="Button1" runat="server" Text="添加"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label></p>
<p>会员有效天数(-1不限) <asp:TextBox id="verifydate" runat="server"></asp:TextBox> <asp:Button id="setverifydate" runat="server" Text="设置" CausesValidation="False"></asp:Button></p>
</form></body></html>
