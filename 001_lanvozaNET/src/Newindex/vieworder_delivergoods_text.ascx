<%@ Control Language="c#" AutoEventWireup="false" Codebehind="vieworder_delicergoods_text1.ascx.cs" Inherits="lanvoza.NET.Newindex.vieworder_delivergoods_text" %>
<asp:Literal id="text" runat="server"></asp:Literal>
