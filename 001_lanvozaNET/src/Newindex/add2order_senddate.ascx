<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_add2order_senddate.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_senddate" %>
<%@ Register TagPrefix="uc1" TagName="System_Selectdate" Src="System_Selectdate.ascx" %>
<asp:RadioButtonList id="selectdate" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"></asp:RadioButtonList><uc1:System_Selectdate id="System_Selectdate1" runat="server"></uc1:System_Selectdate>
