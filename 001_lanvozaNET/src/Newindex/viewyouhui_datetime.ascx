<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_datetime.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_datetime" %>
<asp:Label id="Label2" runat="server"></asp:Label>
