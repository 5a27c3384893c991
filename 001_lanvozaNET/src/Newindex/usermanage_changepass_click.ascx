<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_changepass_click.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_changepass_click" %>
<asp:Button id="clickchangepass" runat="server" Text="ÐÞ¸ÄÃÜÂë"></asp:Button><asp:ImageButton id="ImageButton1" runat="server"></asp:ImageButton>
