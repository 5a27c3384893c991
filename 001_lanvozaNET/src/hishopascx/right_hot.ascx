<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_hot.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_hot" %>
<%@ Register TagPrefix="uc1" TagName="hot" Src="~/Newindex/hot.ascx" %>
<asp:Panel id="hot" runat="server"><asp:Image id="imagehot" runat="server" AlternateText="ÈÈµã"/>
<uc1:hot id="Hot1" runat="server"/>
</asp:Panel>
