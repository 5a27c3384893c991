<%@ Page language="c#" Codebehind="getinclude.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.getinclude" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>调用代码</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p>头部 <asp:Label id="top" runat="server"></asp:Label><br>底部 <asp:Label id="foot" runat="server"></asp:Label><br>
<asp:Button id="Button1" runat="server" Text="生成头部和底部" CausesValidation="False"></asp:Button> <asp:Label id="ERR" runat="server"></asp:Label></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Visible="False">
<Columns>
<asp:BoundColumn DataField="filename" HeaderText="文件"></asp:BoundColumn>
<asp:BoundColumn DataField="listtype" HeaderText="类型"></asp:BoundColumn>
<asp:BoundColumn DataField="liststyle" HeaderText="样式"></asp:BoundColumn>
<asp:BoundColumn DataField="classtype" HeaderText="分类"></asp:BoundColumn>
<asp:BoundColumn DataField="listnum" HeaderText="数量"></asp:BoundColumn>
<asp:BoundColumn DataField="rownum" HeaderText="每行"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="Button3" runat="server" Text="重新生成全部" CausesValidation="False"></asp:Button>
<p>名称 <asp:TextBox id="filename" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="filename" ErrorMessage="请输入名称">*</asp:RequiredFieldValidator>
<asp:DropDownList id="listtype" runat="server"><asp:ListItem Value="new">新品</asp:ListItem><asp:ListItem Value="hot">热卖</asp:ListItem><asp:ListItem Value="top">推荐</asp:ListItem><asp:ListItem Value="adio">特价</asp:ListItem><asp:ListItem Value="list">列表</asp:ListItem></asp:DropDownList>
<asp:DropDownList id="liststyle" runat="server"><asp:ListItem Value="0">样式0</asp:ListItem><asp:ListItem Value="1">样式1</asp:ListItem><asp:ListItem Value="2">样式2</asp:ListItem></asp:DropDownList>
<asp:DropDownList id="classtype" runat="server"></asp:DropDownList>
数量 <asp:TextBox id="listnum" runat="server">10</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="listnum" ErrorMessage="请输入数量">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="listnum" Type="Integer" MinimumValue="1" MaximumValue="100" ErrorMessage="数量为1-100">*</asp:RangeValidator>
每行 <asp:TextBox id="rownum" runat="server">5</asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="rownum" ErrorMessage="请输入每行数量">*</asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="rownum" Type="Integer" MinimumValue="1" MaximumValue="20" ErrorMessage="每行数量为1-20">*</asp:RangeValidator>
<asp:Button id="Button2" runat="server" Text="生成商品列表"></asp:Button></p>
</form></body></html>
