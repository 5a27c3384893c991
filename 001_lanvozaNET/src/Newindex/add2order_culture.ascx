<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_culture.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_culture" %>
<asp:DropDownList id="culture" runat="server"></asp:DropDownList>
