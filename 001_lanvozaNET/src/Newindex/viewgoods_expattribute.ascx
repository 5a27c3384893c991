<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_expattribute.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_expattribute" %>
<div id="DIV1" runat="server"></div>
