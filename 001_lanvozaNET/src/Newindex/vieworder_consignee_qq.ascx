<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_consignee_qq.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_consignee_qq" %>
<asp:Literal id="liter_qq" runat="server"></asp:Literal>
