<%@ Control Language="c#" AutoEventWireup="false" Codebehind="selectclass.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.selectclass" %>
<asp:DropDownList id="dropdownclasslist" runat="server"></asp:DropDownList>
<asp:DataList id="classlist" runat="server" RepeatColumns="4"><ItemTemplate> <asp:CheckBox id="classid" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"id") %>'/><%# DataBinder.Eval(Container.DataItem,"goodstype") %></ItemTemplate></asp:DataList>
