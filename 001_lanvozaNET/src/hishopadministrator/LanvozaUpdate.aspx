<%@ Page language="c#" Codebehind="LanvozaUpdate.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.LanvozaUpdate" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>在线升级</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>当前版本 <asp:Label id="copytype" runat="server"></asp:Label> <asp:Label id="copytypeen" runat="server"></asp:Label> <asp:Label id="ver" runat="server"></asp:Label> <asp:Label id="Err" runat="server"></asp:Label></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="20">
<Columns>
<asp:BoundColumn DataField="pathfile" Visible="False"></asp:BoundColumn>
<asp:BoundColumn DataField="copytype" HeaderText="版本"></asp:BoundColumn>
<asp:BoundColumn DataField="nowvertype" HeaderText="适用版本"></asp:BoundColumn>
<asp:BoundColumn DataField="vertype"></asp:BoundColumn>
<asp:BoundColumn DataField="issetup"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime"></asp:BoundColumn>
<asp:BoundColumn DataField="readme" HeaderText="说明"></asp:BoundColumn>
<asp:ButtonColumn CommandName="Select"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="file" Visible="False"></asp:BoundColumn>
<asp:BoundColumn DataField="version"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime"></asp:BoundColumn>
<asp:BoundColumn DataField="copytype" HeaderText="版本"></asp:BoundColumn>
<asp:TemplateColumn></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Select"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
</form></body></html>
