<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_question.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_question" %>
<asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="question" Display="Dynamic" Text="*" ErrorMessage="请填写密码提示问题"></asp:RequiredFieldValidator><asp:TextBox id="question" runat="server"></asp:TextBox>
