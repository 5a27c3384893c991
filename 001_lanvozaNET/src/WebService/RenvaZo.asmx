<%@ WebService Language="c#" Codebehind="RenvaZo.asmx.cs" Class="lanvoza.NET.WebService.RenvaZoService" %>
