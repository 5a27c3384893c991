<%@ Control Language="c#" AutoEventWireup="false" Codebehind="add2order_consignee_name.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_consignee_name" %>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="name" ErrorMessage="姓名不能为空" Display="Dynamic">*</asp:RequiredFieldValidator><asp:TextBox id="name" runat="server"></asp:TextBox>
