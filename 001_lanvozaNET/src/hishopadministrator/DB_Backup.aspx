<%@ Page language="c#" Codebehind="DB_Backup.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.DB_Backup" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>数据库备份</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="datagriderr" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="dblist" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="filename" HeaderText="文件"></asp:BoundColumn>
<asp:BoundColumn DataField="password" HeaderText="密码"></asp:BoundColumn>
<asp:BoundColumn DataField="filesize" HeaderText="大小"></asp:BoundColumn>
<asp:HyperLinkColumn Text="下载" DataNavigateUrlField="filename"></asp:HyperLinkColumn>
<asp:ButtonColumn CausesValidation="False" Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>文件名 <asp:TextBox id="filename" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="filename" ValidationExpression="\w+" ErrorMessage="文件名只能为字母数字">*</asp:RegularExpressionValidator>
密码 <asp:TextBox id="password" runat="server"></asp:TextBox>
<asp:Button id="addlink" runat="server" Text="备份"></asp:Button> <asp:Label id="adderr" runat="server"></asp:Label></p>
</form></body></html>
