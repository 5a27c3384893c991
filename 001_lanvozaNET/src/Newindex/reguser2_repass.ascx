<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_repass.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_repass" %>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="repass" Display="Dynamic" Text="*" ErrorMessage="ÇëÔÙ´ÎÊäÈëÃÜÂë"></asp:RequiredFieldValidator><asp:TextBox id="repass" runat="server" TextMode="Password"></asp:TextBox>
