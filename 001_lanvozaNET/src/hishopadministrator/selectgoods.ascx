<%@ Control Language="c#" AutoEventWireup="false" Codebehind="selectgoods.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.selectgoods" %>
<asp:DropDownList id="classlist" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DropDownList id="class2list" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DropDownList id="class3list" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DataList id="goodslist" runat="server" RepeatColumns="4"><ItemTemplate> <asp:CheckBox id="goods2id" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodsid") %>'/><%# DataBinder.Eval(Container.DataItem,"goodsname") %></ItemTemplate></asp:DataList>
<asp:Label id="err" runat="server" Visible="False"></asp:Label>
