<%@ Page language="c#" Codebehind="gif.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopascx.gif" %>
