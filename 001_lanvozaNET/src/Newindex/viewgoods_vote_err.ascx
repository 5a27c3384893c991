<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_vote_err.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_vote_err" %>
<asp:Literal id="err" runat="server"></asp:Literal>
