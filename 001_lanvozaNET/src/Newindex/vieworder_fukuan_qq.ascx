<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_fukuan_qq.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_fukuan_qq" %>
<asp:Literal id="liter_qq" runat="server"></asp:Literal>
