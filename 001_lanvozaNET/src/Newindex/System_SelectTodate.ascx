<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_SelectTodate.cs" Inherits="lanvoza.NET.Newindex.System_SelectTodate" %>
<%@ Register TagPrefix="lanvoza" TagName="System_Selectdate" Src="System_Selectdate.ascx" %>
<lanvoza:System_Selectdate id="System_Selectdate1" runat="server"></lanvoza:System_Selectdate>
