<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_blowup.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_blowup" %>
<asp:HyperLink id="fangdaimage" runat="server"></asp:HyperLink>
