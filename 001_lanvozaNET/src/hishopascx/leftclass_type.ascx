<%@ Control Language="c#" AutoEventWireup="false" Codebehind="leftclass_type.ascx.cs" Inherits="lanvoza.NET.hishopascx.leftclass_type" %>
<%@ Register TagPrefix="uc1" TagName="classlist" Src="~/Newindex/classlist.ascx" %>
<asp:Panel id="type" runat="server"><asp:Image id="imagetype" runat="server" AlternateText="·ÖÀà"/>
<uc1:classlist id="Classlist1" runat="server"/></asp:Panel>
