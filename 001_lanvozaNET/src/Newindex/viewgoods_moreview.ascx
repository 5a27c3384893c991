<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgoods_moreview.ascx.cs" Inherits="lanvoza.NET.Newindex.viewgoods_moreview" %>
