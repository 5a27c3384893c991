<%@ Control Language="c#" AutoEventWireup="false" Codebehind="System_Style.cs" Inherits="lanvoza.NET.Newindex.System_Style" %>
