<%@ Control Language="c#" AutoEventWireup="false" Codebehind="mytest.ascx.cs" Inherits="lanvoza.NET.mytest" %>
