<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_link.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_link" %>
<%@ Register TagPrefix="uc1" TagName="links" Src="ascx/links.ascx" %>
<asp:Panel id="link" runat="server"><asp:Image id="imagelink" runat="server" AlternateText="Á´½Ó"/>
<uc1:links id="Links1" runat="server"/>
</asp:Panel>
