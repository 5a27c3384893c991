<%@ Control Language="c#" AutoEventWireup="false" Codebehind="findpass2_answer.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass2_answer" %>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="answer" Display="Dynamic" Text="*" ErrorMessage="ÇëÌîÐ´´ð°¸"></asp:RequiredFieldValidator><asp:TextBox id="answer" runat="server"></asp:TextBox>
