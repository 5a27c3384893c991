<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_vote_text.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_vote_text" %>
<asp:TextBox id="text" runat="server"></asp:TextBox>
