<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewhelp.ascx.cs" Inherits="lanvoza.NET.Newindex.viewhelp" %>
