<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_type.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_type" %>
<asp:Label id="Label4" runat="server"></asp:Label>
