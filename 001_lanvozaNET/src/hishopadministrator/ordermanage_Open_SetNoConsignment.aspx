<%@ Page language="c#" Codebehind="ordermanage_Open_SetNoConsignment.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.ordermanage_Open_SetNoConsignment" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>部分发货</title><base target="_self"></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="商品"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsid" HeaderText="商品ID"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsnum" HeaderText="数量"></asp:BoundColumn>
<asp:BoundColumn DataField="totalmoney" HeaderText="小计"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsmoney2" HeaderText="单价"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="不发货"><ItemTemplate> <asp:CheckBox runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:DataGrid id="Datagrid2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsname" HeaderText="礼品"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsid" HeaderText="商品ID"></asp:BoundColumn>
<asp:BoundColumn DataField="goodsnum" HeaderText="数量"></asp:BoundColumn>
<asp:BoundColumn DataField="totalmoney" HeaderText="小计"></asp:BoundColumn>
<asp:BoundColumn DataField="point" HeaderText="积分"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="不发货"><ItemTemplate> <asp:CheckBox runat="server" Enabled="False"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="Button1" runat="server" Text="确定"></asp:Button>
</form></body></html>
