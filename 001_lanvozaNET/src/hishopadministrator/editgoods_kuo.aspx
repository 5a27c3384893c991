<%@ Page language="c#" Codebehind="editgoods_kuo.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.editgoods_kuo" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>扩展属性</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<div id="DIV1" runat="server">
<asp:Label id="Label1" runat="server"></asp:Label><br>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldnamechina" HeaderText="扩展属性"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="值"></asp:TemplateColumn>
<asp:BoundColumn DataField="fieldtext" HeaderText="说明"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldtypechina" HeaderText="类型"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldname" HeaderText="字段"></asp:BoundColumn>
<asp:BoundColumn DataField="type" HeaderText="方式"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldtype" HeaderText="字段类型"></asp:BoundColumn>
</Columns>
</asp:DataGrid><br>
<asp:Label id="Label2" runat="server"></asp:Label><br>
<asp:Label id="Label3" runat="server"></asp:Label><br>
<asp:Label id="Label4" runat="server"></asp:Label><br>
<asp:Label id="Goodsid" runat="server"></asp:Label><br>
<asp:Label id="fieldgoodstypeid" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="fieldclasstype" runat="server" Visible="False"></asp:Label><br>
<asp:Label id="goodstype2id" runat="server"></asp:Label><br>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button>
</div>
</form></body></html>
