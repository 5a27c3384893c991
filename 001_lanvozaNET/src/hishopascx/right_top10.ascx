<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_top10.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_top10" %>
<%@ Register TagPrefix="uc1" TagName="top10" Src="ascx/top10.ascx" %>
<asp:Panel id="top10" runat="server"><asp:Image id="imagetop10" runat="server" AlternateText="еепп"/>
<uc1:top10 id="Top101" runat="server"/>
</asp:Panel>
