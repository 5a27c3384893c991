<%@ Control Language="c#" AutoEventWireup="false" Codebehind="all_top_type_tree.ascx.cs" Inherits="lanvoza.NET.Newindex.all_top_type_tree" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="ThirdParty" %>
<iewc:TreeView id="TreeView1" runat="server"></iewc:TreeView>
