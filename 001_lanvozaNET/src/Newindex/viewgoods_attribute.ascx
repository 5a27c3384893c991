<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_attribute.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_attribute" %>
<div id="DIV1" runat="server"></div>
