<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_delicergoods_name1.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_delivergoods_name" %>
<asp:Literal id="name" runat="server"></asp:Literal>
