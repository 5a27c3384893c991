<%@ Control Language="c#" AutoEventWireup="false" Codebehind="top_stat.ascx.cs" Inherits="lanvoza.NET.Newindex.top_stat" %>
