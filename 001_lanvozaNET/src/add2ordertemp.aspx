<%@ Page language="c#" Codebehind="add2ordertemp.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.add2ordertemp" %>
