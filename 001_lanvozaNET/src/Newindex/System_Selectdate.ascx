<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanvoza.NET.Newindex.System_Selectdate" %>
