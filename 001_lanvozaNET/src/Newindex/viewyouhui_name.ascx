<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_name.aspx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_name" %>
<asp:Label id="Label1" runat="server"></asp:Label>
