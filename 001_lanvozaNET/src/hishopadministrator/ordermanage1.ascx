<%@ Control Language="c#" AutoEventWireup="false" Codebehind="ordermanage1.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.ordermanage1" %>
<asp:RadioButtonList id="state" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="all" Selected="True">所有状态</asp:ListItem><asp:ListItem Value="inowfukuan">货到付款</asp:ListItem><asp:ListItem Value="-2">用户取消</asp:ListItem><asp:ListItem Value="-1">客服取消</asp:ListItem><asp:ListItem Value="0">未处理</asp:ListItem><asp:ListItem Value="1">未支付</asp:ListItem><asp:ListItem Value="1.5">部分支付</asp:ListItem><asp:ListItem Value="2">己支付</asp:ListItem><asp:ListItem Value="2.5">己部分发货</asp:ListItem><asp:ListItem Value="3">己发货</asp:ListItem><asp:ListItem Value="4">交易完成</asp:ListItem></asp:RadioButtonList><br>
<asp:RadioButtonList id="paymentmode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:RadioButtonList> <asp:Button id="changestateandmode" runat="server" Text="查看" CausesValidation="False"></asp:Button><br>
<asp:DropDownList id="searchtype" runat="server"></asp:DropDownList> <asp:TextBox id="searchtext" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="searchtext" ErrorMessage="请输入关键字">*</asp:RequiredFieldValidator> <asp:Button id="search" runat="server" Text="搜索"></asp:Button>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="orderlist" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowCustomPaging="True" PageSize="20">
<Columns>
<asp:HyperLinkColumn HeaderText="定单号" DataTextField="id" DataNavigateUrlField="id" DataNavigateUrlFormatString="vieworder_all.aspx?orderid={0}" Target="_blank"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="userid" HeaderText="用户" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="countmoney" HeaderText="金额" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="paymentmode" HeaderText="支付方式" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="状态"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"state") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem Value="-2">用户取消</asp:ListItem><asp:ListItem Value="-1">客服取消</asp:ListItem><asp:ListItem Value="0">未处理</asp:ListItem><asp:ListItem Value="1">未支付</asp:ListItem><asp:ListItem Value="1.5">部分支付</asp:ListItem><asp:ListItem Value="2">己支付</asp:ListItem><asp:ListItem Value="2.5">己部分发货</asp:ListItem><asp:ListItem Value="3">己发货</asp:ListItem><asp:ListItem Value="4">交易完成</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="datetime" HeaderText="日期" ReadOnly="True"></asp:BoundColumn>
<asp:EditCommandColumn ButtonType="PushButton" EditText="改状态" UpdateText="确定" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:TemplateColumn HeaderText="下一状态"><ItemTemplate> <asp:Button runat="server" OnCommand="setmode_oncommand"></asp:Button></ItemTemplate><EditItemTemplate> <asp:Button runat="server" OnCommand="setmode_oncommand"></asp:Button></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="取消"><ItemTemplate> <asp:Button runat="server" Text="取消定单" CausesValidation="False" OnCommand="cancel_oncommand"></asp:Button></ItemTemplate><EditItemTemplate> <asp:Button runat="server" Text="取消定单" CausesValidation="False" OnCommand="cancel_oncommand"></asp:Button></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:HyperLinkColumn Text="留言" NavigateUrl="#"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
<asp:TextBox id="selectotherpayment" runat="server" style="display:none"></asp:TextBox><asp:Button id="buttonotherpayment" runat="server" CausesValidation="False" style="display:none"></asp:Button><asp:Button id="buttonsetnoconsignment" runat="server" CausesValidation="False" style="display:none"></asp:Button>
