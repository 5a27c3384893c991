<%@ Page language="c#" Codebehind="set_leftclass_index.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_leftclass_index" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="mb" Namespace="MetaBuilders.WebControls" Assembly="ThirdParty" %>
<html><head><title>左边分类导航</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="classname" runat="server"></asp:Label><asp:Label id="theclasstype" runat="server" Visible="False"></asp:Label> <a href="set_leftclass.aspx">返回</a>
<asp:DataList id="DataList1" runat="server">
<ItemTemplate><asp:Label id="classtype" runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"goodstype") %>'></asp:Label><asp:Label id="isclasstype" runat="server" Visible="False" Text='<%# DataBinder.Eval(Container.DataItem,"isclasstype") %>'></asp:Label>
每行 <mb:UpDown id="num" runat="server" Columns="3" Text='<%# DataBinder.Eval(Container.DataItem,"leftclassnum") %>'></mb:UpDown>
<asp:CheckBoxList id="classtype2" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"></asp:CheckBoxList>
<asp:Button id="isok" runat="server" Text="保存" OnCommand="isok_oncommand"></asp:Button></ItemTemplate>
</asp:DataList>
</form></body></html>
