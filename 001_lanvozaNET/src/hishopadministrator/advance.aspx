<%@ Page language="c#" Codebehind="advance.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.advance" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>预付款</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DropDownList id="seachtype" runat="server"><asp:ListItem Value="userid">用户名</asp:ListItem><asp:ListItem Value="name">姓名</asp:ListItem></asp:DropDownList>
<asp:TextBox id="seachtext" runat="server"></asp:TextBox> <asp:Button id="seach" runat="server" Text="搜索" CausesValidation="False"></asp:Button> <asp:Button id="seachall" runat="server" Text="有预付款的用户" CausesValidation="False"></asp:Button> <asp:Button id="Button1" runat="server" Text="所有用户" CausesValidation="False"></asp:Button>
<asp:DataGrid id="advancelist" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户名"></asp:BoundColumn>
<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
<asp:BoundColumn DataField="advance" HeaderText="预付款"></asp:BoundColumn>
<asp:BoundColumn DataField="enhash" HeaderText="校验"></asp:BoundColumn>
<asp:ButtonColumn CommandName="Select" CausesValidation="False"></asp:ButtonColumn>
<asp:HyperLinkColumn DataNavigateUrlField="id" DataNavigateUrlFormatString="../usermanage_advance.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
<asp:ButtonColumn CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:Panel id="Panel1" runat="server" Visible="False">
<asp:Label id="selectuser" runat="server"></asp:Label> 金额 <asp:TextBox id="advancenum" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="advancenum" ErrorMessage="请输入金额">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="advancenum" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="金额必须为正数">*</asp:RangeValidator>
说明 <asp:TextBox id="advancetext" runat="server"></asp:TextBox> <asp:Button id="add" runat="server" Text="存入"></asp:Button> <asp:Button id="Button2" runat="server" Text="扣除"></asp:Button> <asp:Button id="close" runat="server" Text="关闭" CausesValidation="False"></asp:Button> <asp:Label id="Err" runat="server" Visible="False"></asp:Label>
</asp:Panel>
<p>预付款充值单</p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="id" HeaderText="单号"></asp:BoundColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户"></asp:BoundColumn>
<asp:BoundColumn DataField="countmoney" HeaderText="金额"></asp:BoundColumn>
<asp:BoundColumn DataField="paymentmode" HeaderText="支付方式"></asp:BoundColumn>
<asp:BoundColumn DataField="state" HeaderText="状态"></asp:BoundColumn>
<asp:ButtonColumn ButtonType="PushButton" CommandName="setstate" CausesValidation="False"></asp:ButtonColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
</form></body></html>
