<%@ Control Language="c#" AutoEventWireup="false" Codebehind="setpage.ascx.cs" Inherits="lanvoza.NET.Newindex.all_setpage" %>
<asp:Literal id="Literal1" runat="server"></asp:Literal>
