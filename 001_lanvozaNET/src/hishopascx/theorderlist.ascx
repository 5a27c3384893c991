<%@ Control Language="c#" AutoEventWireup="false" Codebehind="theorderlist.ascx.cs" Inherits="lanvoza.NET.hishopascx.theorderlist" %>
<asp:RadioButtonList id="state" runat="server" RepeatDirection="Horizontal"/>
<asp:RadioButtonList id="paymentmode" runat="server" RepeatDirection="Horizontal"/>
<asp:TextBox id="TextBox1" runat="server"/> <asp:Button id="Button1" runat="server" Text="²éÑ¯"/> <asp:Button id="Button2" runat="server" Text="È«²¿"/>
<asp:DataGrid id="orderlist" runat="server"/>
