<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_youhui.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_youhui" %>
<%@ Register TagPrefix="uc1" TagName="youhui" Src="ascx/youhui.ascx" %>
<asp:Panel id="youhui" runat="server"><asp:Image id="imageyouhui" runat="server" AlternateText="´ÙÏú"/>
<uc1:youhui id="Youhui1" runat="server"/>
</asp:Panel>
