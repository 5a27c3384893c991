<%@ Control Language="c#" AutoEventWireup="false" Codebehind="foot.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.foot" %>
<div>lanvoza.NET</div>
