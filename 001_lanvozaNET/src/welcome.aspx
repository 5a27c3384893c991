<%@ Page language="c#" Codebehind="lanvoza.NET.Welcome.cs" AutoEventWireup="false" Inherits="lanvoza.NET.Welcome" %>
