<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_bigimage.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_bigimage" %>
<asp:Image id="bigimage" runat="server"></asp:Image>
