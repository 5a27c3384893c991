<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgift_images.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgift_images" %>
<asp:Image id="Image1" runat="server"></asp:Image>
