<%@ Control Language="c#" AutoEventWireup="false" Codebehind="youhui_selectgoods.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.youhui_selectgoods" %>
<asp:DataGrid id="nowselectgift" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:HyperLinkColumn HeaderText="礼品" DataTextField="goodsid" Target="_blank"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="money" HeaderText="礼品价"></asp:BoundColumn>
<asp:EditCommandColumn CausesValidation="False" EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:LinkButton id="close" runat="server" CausesValidation="False">隐藏</asp:LinkButton>
<asp:DataList id="selectgift" runat="server" RepeatColumns="4"><ItemTemplate> <asp:CheckBox id="giftid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"id") %>'></asp:CheckBox><%# DataBinder.Eval(Container.DataItem,"goodsname") %></ItemTemplate></asp:DataList>
礼品价 <asp:TextBox id="money" runat="server">0</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="money" ValidationGroup="gift" ErrorMessage="请输入礼品价">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="money" ValidationGroup="gift" Type="Double" MinimumValue="0" MaximumValue="100000000" ErrorMessage="礼品价应为大于或等于0的数字">*</asp:RangeValidator>
<asp:Button id="addgift" runat="server" Text="添加礼品" ValidationGroup="gift"></asp:Button>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label>
