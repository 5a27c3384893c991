<%@ Control Language="c#" AutoEventWireup="false" Codebehind="_ads.ascx.cs" Inherits="lanvoza.NET.Newindex.ads" %>
<asp:Literal id="adstext" runat="server"></asp:Literal>
