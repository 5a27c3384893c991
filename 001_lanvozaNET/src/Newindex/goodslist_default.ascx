<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_goodslist_default.ascx.cs" Inherits="lanvoza.NET.Newindex.goodslist_default" %>
<%@ Register TagPrefix="lanvoza" TagName="goodslist" Src="goodslist.ascx" %>
<lanvoza:goodslist id="Goodslist1" runat="server"></lanvoza:goodslist><lanvoza:goodslist id="Goodslist2" runat="server"></lanvoza:goodslist><asp:DataGrid id="DataGrid1" runat="server"></asp:DataGrid><asp:HyperLink id="leftmore1" runat="server"></asp:HyperLink>
