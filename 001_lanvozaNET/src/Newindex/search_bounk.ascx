<%@ Control Language="c#" AutoEventWireup="false" Codebehind="search_bounk.ascx.cs" Inherits="lanvoza.NET.Newindex.search_bounk" %>
<asp:DropDownList id="listbounk" runat="server"></asp:DropDownList>
