<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_vote.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_vote" %>
<%@ Register TagPrefix="uc1" TagName="vote" Src="~/Newindex/vote.ascx" %>
<asp:Panel id="diaocha" runat="server"><asp:Image id="Imagediaocha" runat="server" AlternateText="µ÷²é"/>
<uc1:vote id="Vote1" runat="server"/>
</asp:Panel>
