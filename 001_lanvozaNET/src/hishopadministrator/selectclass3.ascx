<%@ Control Language="c#" AutoEventWireup="false" Codebehind="selectclass3.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.selectclass3" %>
<asp:DropDownList id="classlist" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DropDownList id="class2list" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DropDownList id="dropDownclass3List" runat="server" Visible="False"></asp:DropDownList>
<asp:DataList id="class3list" runat="server" RepeatColumns="4"><ItemTemplate> <asp:CheckBox id="goodsclass2id" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"id") %>'/><%# DataBinder.Eval(Container.DataItem,"goodstype3") %></ItemTemplate></asp:DataList>
<asp:Label id="err" runat="server" Visible="False"></asp:Label>
