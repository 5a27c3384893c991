<%@ Control Language="c#" AutoEventWireup="false" Codebehind="lanvoza_goodslist.ascx.cs" Inherits="lanvoza.NET.Newindex.goodslist" %>
