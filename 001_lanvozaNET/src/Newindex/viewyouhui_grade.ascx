<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewyouhui_grade.ascx.cs" Inherits="lanvoza.NET.Newindex.viewyouhui_grade" %>
<asp:Label id="grade" runat="server"></asp:Label>
