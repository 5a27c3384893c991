<%@ Application Codebehind="Global.asax.cs" Inherits="lanvoza.NET.Global" %>
