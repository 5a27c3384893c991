<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewlipin_name.ascx.cs" Inherits="lanvoza.NET.Newindex.viewlipin_name" %>
<asp:Literal id="giftname" runat="server"></asp:Literal>
