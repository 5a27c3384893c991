<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_goodscountmoney.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_goodscountmoney" %>
<asp:Literal id="goodscountmoney" runat="server"></asp:Literal>
