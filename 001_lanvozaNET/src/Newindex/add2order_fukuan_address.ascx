<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_fukuan_address.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_fukuan_address" %>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="address" ErrorMessage="地址不能为空" Display="Dynamic">*</asp:RequiredFieldValidator><asp:TextBox id="address" runat="server"></asp:TextBox>
