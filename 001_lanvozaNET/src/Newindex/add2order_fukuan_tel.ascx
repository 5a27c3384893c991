<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_add2order_fukuan_tel.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_fukuan_tel" %>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="tel" ErrorMessage="电话不能为空" Display="Dynamic">*</asp:RequiredFieldValidator><asp:TextBox id="tel" runat="server"></asp:TextBox>
