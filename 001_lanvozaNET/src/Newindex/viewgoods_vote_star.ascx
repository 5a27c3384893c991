<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_vote_star.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_vote_star" %>
<asp:RadioButtonList id="star" runat="server"></asp:RadioButtonList>
