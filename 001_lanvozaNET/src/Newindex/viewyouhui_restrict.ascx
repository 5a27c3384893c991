<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_restrict.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_restrict" %>
<asp:Label id="Label3" runat="server"></asp:Label>
