<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_fukuan.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_fukuan" %>
<asp:RadioButtonList id="fukuan" runat="server"></asp:RadioButtonList>
