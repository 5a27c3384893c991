<%@ Control Language="c#" AutoEventWireup="false" Codebehind="search_classtype.ascx.cs" Inherits="lanvoza.NET.Newindex.search_classtype" %>
<asp:DropDownList id="sousuogoodstype" runat="server"></asp:DropDownList>
