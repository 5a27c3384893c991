<%@ Page language="c#" Codebehind="Lanvoza_adsGOTO.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Lanvoza_adsGOTO" %>
