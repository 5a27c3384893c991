<%@ Page language="c#" Codebehind="PICmanage_file.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.PICmanage_file" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="~/hishopadministrator/adminleft.ascx" %>
<html><head><title>图片</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server" Visible="False"></uc1:adminleft>
<asp:TextBox id="searchtxt" runat="server"></asp:TextBox> <asp:Button id="search" runat="server" Text="搜索"></asp:Button> <input type="text" name="url" size="40">
文件数 <asp:Label id="filecountnum" runat="server"></asp:Label> 总大小 <asp:Label id="filecountsize" runat="server"></asp:Label> <asp:Label id="Err" runat="server"></asp:Label><br>
<asp:Label id="labelpagenum" runat="server"></asp:Label>
<asp:DataList id="DataList1" runat="server" RepeatColumns="5">
<ItemTemplate><asp:Label id="fileurl" runat="server"></asp:Label><br><asp:Image id="filetype" runat="server"></asp:Image> <asp:Label id="filename" runat="server"></asp:Label><br><asp:Label id="filesize" runat="server"></asp:Label> <asp:Label id="width" runat="server"></asp:Label> <asp:Label id="datetime" runat="server"></asp:Label> <asp:ImageButton id="imagedelete" runat="server" AlternateText="删除" OnCommand="onimagedeletecommand"></asp:ImageButton></ItemTemplate>
</asp:DataList>
<asp:Label id="labelpagenum2" runat="server"></asp:Label>
</form></body></html>
