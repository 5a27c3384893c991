<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.WebForm1" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Label1" runat="server"></asp:Label>
<asp:Label id="Label2" runat="server"></asp:Label>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
<asp:Button id="Button2" runat="server" Text="ok"></asp:Button>
<asp:TextBox id="TextBox2" runat="server"></asp:TextBox>
<asp:Button id="Button3" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button4" runat="server" Text="ok"></asp:Button>
<asp:Label id="getkey" runat="server"></asp:Label>
<asp:Button id="Button5" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button6" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button7" runat="server" Text="ok"></asp:Button>
<asp:Button id="getdirectname" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button8" runat="server" Text="ok"></asp:Button>
<asp:TextBox id="a" runat="server"></asp:TextBox>
<asp:TextBox id="b" runat="server"></asp:TextBox>
<asp:Button id="Button9" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button10" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button11" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button12" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button13" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button1" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button14" runat="server" Text="ok"></asp:Button>
<asp:TextBox id="TextBox3" runat="server"></asp:TextBox>
<asp:Button id="Button15" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button16" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button17" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button18" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button19" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button20" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button21" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button22" runat="server" Text="ok"></asp:Button>
<asp:Button id="Button23" runat="server" Text="ok"></asp:Button>
</form></body></html>
