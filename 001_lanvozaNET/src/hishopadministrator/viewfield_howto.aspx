<%@ Page language="c#" Codebehind="viewfield_howto.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.viewfield_howto" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>扩展属性</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
分类 <asp:Label id="goodstype" runat="server"></asp:Label><asp:Label id="goodstypeid" runat="server" Visible="False"></asp:Label> 使用分类 <asp:Label id="extpro" runat="server"></asp:Label> 的扩展属性<asp:Label id="extproid" runat="server" Visible="False"></asp:Label><asp:Label id="extproclasstype" runat="server" Visible="False"></asp:Label><br>
<asp:LinkButton id="LinkButton1" runat="server">修改所使用分类的扩展属性</asp:LinkButton> <asp:LinkButton id="LinkButton2" runat="server">不再使用</asp:LinkButton> <asp:Label id="Err" runat="server"></asp:Label>
</form></body></html>
