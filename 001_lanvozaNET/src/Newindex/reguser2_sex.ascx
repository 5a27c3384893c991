<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_sex.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_sex" %>
<asp:RadioButtonList id="RadioButtonList1" runat="server"></asp:RadioButtonList>
