<%@ Page language="c#" Codebehind="payreturn.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.payreturn" %>
