<%@ Control Language="c#" AutoEventWireup="false" Codebehind="CreatHtml.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.CreatHtml" %>
<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="0">编辑器</asp:ListItem><asp:ListItem Value="1">文本</asp:ListItem><asp:ListItem Value="2">HTML</asp:ListItem><asp:ListItem Value="3">纯文本</asp:ListItem></asp:RadioButtonList>
<asp:Panel id="Panel1" runat="server">可输入HTML代码</asp:Panel>
<textarea id="Content" cols="80" rows="15" runat="server"></textarea>
