<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_SelectFromdate.cs" Inherits="lanvoza.NET.Newindex.System_SelectFromdate" %>
<%@ Register TagPrefix="lanvoza" TagName="System_Selectdate" Src="System_Selectdate.ascx" %>
<lanvoza:System_Selectdate id="System_Selectdate1" runat="server"></lanvoza:System_Selectdate>
