<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_viewgwc.aspx.cs" Inherits="lanvoza.NET.Newindex.usermanage_viewgwc" %>
<%@ Register TagPrefix="uc1" TagName="gwc_order_list" Src="gwc_order_list.ascx" %>
<asp:Label id="gwcisnull" runat="server"></asp:Label><uc1:gwc_order_list id="Gwc_order_list1" runat="server"></uc1:gwc_order_list><table id="Table4" runat="server"><tr><td><asp:Label id="totalmoney" runat="server"></asp:Label></td></tr></table><table id="Table3" runat="server"><tr><td><asp:Button id="clean" runat="server" Text="Çå¿Õ"></asp:Button></td></tr></table>
