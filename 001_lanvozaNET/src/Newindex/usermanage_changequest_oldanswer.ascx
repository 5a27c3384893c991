<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_changequest_oldanswer.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_changequest_oldanswer" %>
<asp:TextBox id="oldanswer" runat="server"></asp:TextBox>
