<%@ Page language="c#" Codebehind="add2order.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.add2order" %>
