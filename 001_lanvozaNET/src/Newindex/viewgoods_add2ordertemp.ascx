<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_add2ordertemp.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_add2ordertemp" %>
<asp:HyperLink id="add2ordertemp" runat="server">สีฒุ</asp:HyperLink>
