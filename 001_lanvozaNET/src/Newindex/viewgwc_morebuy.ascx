<%@ Control Language="c#" AutoEventWireup="false" Codebehind="viewgwc_morebuy.aspx.cs" Inherits="lanvoza.NET.Newindex.viewgwc_morebuy" %>
