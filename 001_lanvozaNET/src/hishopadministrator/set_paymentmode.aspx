<%@ Page language="c#" Codebehind="set_paymentmode.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_paymentmode" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>支付范围</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DataGrid id="arealist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="area" HeaderText="支付范围"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server"></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="0">是</asp:ListItem><asp:ListItem Value="1">否</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>支付范围 <asp:TextBox id="areaname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="areaname" ErrorMessage="请输入支付范围">*</asp:RequiredFieldValidator>
<asp:Button id="addarea" runat="server" Text="添加"></asp:Button> <asp:Label id="Err" runat="server" Visible="False"></asp:Label> <a href="set_paymentmode2.aspx">支付方式</a></p>
</form></body></html>
