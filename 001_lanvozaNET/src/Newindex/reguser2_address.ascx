<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_address.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_address" %>
<asp:RequiredFieldValidator id="Requiredfieldvalidator8" runat="server" ControlToValidate="dizhi" Display="Dynamic" Text="*" ErrorMessage="ÇëÌîÐ´µØÖ·"></asp:RequiredFieldValidator><asp:TextBox id="dizhi" runat="server"></asp:TextBox>
