<%@ Control Language="c#" AutoEventWireup="false" Codebehind="loggin_verify.cs" Inherits="lanvoza.NET.Newindex.loggin_verify" %>
<asp:TextBox id="TextBox1" runat="server" MaxLength="4"></asp:TextBox><asp:Image id="Image1" runat="server" ImageUrl="~/hishopascx/gif.aspx?type=1"></asp:Image>
