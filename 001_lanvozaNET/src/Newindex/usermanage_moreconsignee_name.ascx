<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_moreconsignee_name.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_moreconsignee_name" %>
<asp:TextBox id="name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="name" Display="Dynamic" Text="*" ErrorMessage="ÇëÌîÐ´ÐÕÃû"></asp:RequiredFieldValidator>
