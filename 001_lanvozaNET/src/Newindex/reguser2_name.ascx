<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_name.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_name" %>
<asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="name" Display="Dynamic" Text="*" ErrorMessage="ÇëÌîÐ´ÐÕÃû"></asp:RequiredFieldValidator><asp:TextBox id="name" runat="server"></asp:TextBox>
