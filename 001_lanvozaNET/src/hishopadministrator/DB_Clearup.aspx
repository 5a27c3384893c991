<%@ Page language="c#" Codebehind="DB_Clearup.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.DB_Clearup" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>数据库整理</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:Button id="Clearupnow" runat="server" Text="整理索引碎片" CausesValidation="False"></asp:Button> <asp:Label id="datagriderr" runat="server"></asp:Label></p>
<p>日志大小(MB) <asp:TextBox id="logsize" runat="server">1</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="logsize" ErrorMessage="请输入日志大小">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="logsize" ValidationExpression="\d+" ErrorMessage="日志文件大小必须为一个整数">*</asp:RegularExpressionValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="logsize" Type="Integer" MinimumValue="0" MaximumValue="100000" ErrorMessage="日志文件大小必须为一个整数">*</asp:RangeValidator>
<asp:Button id="Button1" runat="server" Text="清理日志"></asp:Button> <asp:Label id="datagriderr2" runat="server"></asp:Label></p>
<asp:DataGrid id="Datagrid1" runat="server"></asp:DataGrid>
</form></body></html>
