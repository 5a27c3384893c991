<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_userid.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_userid" %>
<asp:Literal id="userid" runat="server"></asp:Literal>
