<%@ Control Language="c#" AutoEventWireup="false" Codebehind="right_zhuanti.ashx.cs" Inherits="lanvoza.NET.hishopascx.right_zhuanti" %>
<%@ Register TagPrefix="uc1" TagName="zhuanti" Src="ascx/zhuanti.ascx" %>
<asp:Panel id="textlinks" runat="server"><asp:Image id="Imagetextlinks" runat="server" AlternateText="×¨Ìâ"/>
<uc1:zhuanti id="Zhuanti1" runat="server"/>
</asp:Panel>
