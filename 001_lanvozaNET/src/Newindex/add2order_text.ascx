<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_add2order_text.ascx.cs" Inherits="lanvoza.NET.Newindex.add2order_text" %>
<asp:TextBox id="text" runat="server" TextMode="MultiLine"></asp:TextBox>
