<%@ Page language="c#" Codebehind="STONE_default.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.STONE_default" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>商户默认设置</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="err" runat="server" Visible="False"></asp:Label>
<p>默认商品数 <asp:TextBox id="goodsnum" runat="server"></asp:TextBox><asp:Button id="xiugaimoren" runat="server" Text="修改" CausesValidation="False"></asp:Button></p>
<p>注册协议 <asp:TextBox id="regread" runat="server" TextMode="MultiLine"></asp:TextBox><asp:Button id="xiugai" runat="server" Text="修改" CausesValidation="False"></asp:Button></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="money" HeaderText="起始金额"></asp:BoundColumn>
<asp:BoundColumn DataField="money2" HeaderText="终止金额"></asp:BoundColumn>
<asp:BoundColumn DataField="adio1" HeaderText="起始比率"></asp:BoundColumn>
<asp:BoundColumn DataField="adio2" HeaderText="终止比率"></asp:BoundColumn>
<asp:BoundColumn DataField="defaultadio" HeaderText="默认比率"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>金额 <asp:TextBox id="money" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="money" ErrorMessage="请输入起始金额">*</asp:RequiredFieldValidator>
至 <asp:TextBox id="money2" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="money2" ErrorMessage="请输入终止金额">*</asp:RequiredFieldValidator><asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="money2" ControlToCompare="money" Operator="GreaterThanEqual" Type="Double" ErrorMessage="终止金额不能小于起始金额">*</asp:CompareValidator><br>
比率 <asp:TextBox id="adio" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="adio" ErrorMessage="请输入起始比率">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="adio" Type="Double" MinimumValue="0" MaximumValue="1" ErrorMessage="比率为0-1">*</asp:RangeValidator>
至 <asp:TextBox id="adio2" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="adio2" ErrorMessage="请输入终止比率">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="adio2" Type="Double" MinimumValue="0" MaximumValue="1" ErrorMessage="比率为0-1">*</asp:RangeValidator><asp:CompareValidator id="CompareValidator2" runat="server" ControlToValidate="adio2" ControlToCompare="adio" Operator="GreaterThanEqual" Type="Double" ErrorMessage="终止比率不能小于起始比率">*</asp:CompareValidator>
默认 <asp:TextBox id="defaultadio" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="defaultadio" ErrorMessage="请输入默认比率">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator6" runat="server" ControlToValidate="defaultadio" Type="Double" MinimumValue="0" MaximumValue="1" ErrorMessage="比率为0-1">*</asp:RangeValidator>
<asp:RangeValidator id="RangeValidator3" runat="server" ControlToValidate="money" Type="Double" MinimumValue="0" MaximumValue="99999999" ErrorMessage="金额必须为数字">*</asp:RangeValidator><asp:RangeValidator id="RangeValidator4" runat="server" ControlToValidate="money2" Type="Double" MinimumValue="0" MaximumValue="99999999" ErrorMessage="金额必须为数字">*</asp:RangeValidator>
<asp:Button id="addnewadio" runat="server" Text="添加"></asp:Button>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
