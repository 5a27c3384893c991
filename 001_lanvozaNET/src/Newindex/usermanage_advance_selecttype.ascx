<%@ Control Language="c#" AutoEventWireup="false" Codebehind="usermanage_advance_selecttype.ascx.cs" Inherits="lanvoza.NET.Newindex.usermanage_advance_selecttype" %>
<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList>
