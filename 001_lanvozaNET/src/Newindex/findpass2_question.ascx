<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_findpass2_question.ascx.cs" Inherits="lanvoza.NET.Newindex.findpass2_question" %>
<asp:Label id="question" runat="server"></asp:Label>
