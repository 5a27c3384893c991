<%@ Control Language="c#" AutoEventWireup="false" Codebehind="reguser2_answer.ascx.cs" Inherits="lanvoza.NET.Newindex.reguser2_answer" %>
<asp:TextBox id="answer" runat="server"></asp:TextBox>
