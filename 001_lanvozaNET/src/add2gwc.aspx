<%@ Page language="c#" Codebehind="add2gwc.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.add2gwc" %>
<%@ Register TagPrefix="uc1" TagName="viewgoods_userselect" Src="Newindex/viewgoods_userselect.ascx" %>
<uc1:viewgoods_userselect id="Viewgoods_userselect1" runat="server"></uc1:viewgoods_userselect>
