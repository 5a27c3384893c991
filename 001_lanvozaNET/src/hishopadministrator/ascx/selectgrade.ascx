<%@ Control Language="c#" AutoEventWireup="false" Codebehind="selectgrade.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.ascx.selectgrade" %>
<asp:CheckBox id="all" runat="server" AutoPostBack="True" Text="所有等级"></asp:CheckBox>
<asp:CheckBoxList id="gradelist" runat="server" RepeatDirection="Horizontal"></asp:CheckBoxList>
