<%@ Page language="c#" Codebehind="order_sender_messag.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.order_sender_messag" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>定单留言</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
定单 <asp:TextBox id="to" runat="server" ReadOnly="True"></asp:TextBox><br>
标题 <asp:TextBox id="biaoti" runat="server"></asp:TextBox><br>
<uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server"></uc1:CreatHtmlnow><br>
<asp:CheckBox id="issendmail" runat="server" Text="同时发送邮件"></asp:CheckBox> <asp:Button id="sendmessage" runat="server" Text="发送"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
</form></body></html>
