<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_gift.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_gift" %>
<asp:Label id="Label6" runat="server"></asp:Label><asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="false" ShowHeader="false"><Columns><asp:BoundColumn DataField="goodsid" HeaderText=""></asp:BoundColumn></Columns></asp:DataGrid>
