<%@ Page language="c#" Codebehind="set_culture.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_culture" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>货币</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="culturename" HeaderText="货币名"></asp:BoundColumn>
<asp:BoundColumn DataField="cultureid" HeaderText="区域代码"></asp:BoundColumn>
<asp:BoundColumn DataField="exchange" HeaderText="汇率"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间" ReadOnly="True"></asp:BoundColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>货币名 <asp:TextBox id="culturename" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="culturename" ErrorMessage="请输入货币名">*</asp:RequiredFieldValidator>
区域代码 <asp:TextBox id="cultureid" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="cultureid" ErrorMessage="请输入区域代码">*</asp:RequiredFieldValidator>
汇率 <asp:TextBox id="exchange" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="exchange" ErrorMessage="请输入汇率">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="exchange" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="汇率应为数字">*</asp:RangeValidator>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button> <asp:Label id="err" runat="server"></asp:Label></p>
</form></body></html>
