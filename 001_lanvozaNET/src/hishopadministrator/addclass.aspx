<%@ Page language="c#" Codebehind="addclass.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.addclass" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="fieldadd" Src="ascx/fieldadd.ascx" %>
<html><head><title>添加分类</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="goodstypeid" runat="server" Visible="False"></asp:Label>
<asp:Panel id="Panel1" runat="server">
第一步 主分类名 <asp:TextBox id="goodstypename" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodstypename" ErrorMessage="请输入分类名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator5" runat="server" ControlToValidate="goodstypename" ValidationExpression="[^',&quot;&lt;&gt;]{1,50}" ErrorMessage="分类名不能含引号、逗号或尖括号">*</asp:RegularExpressionValidator>
<asp:Button id="next2" runat="server" Text="下一步"></asp:Button> <asp:Label id="Label1" runat="server" Visible="False"></asp:Label><br>
<asp:LinkButton id="LinkButton1" runat="server" CausesValidation="False">为已有的主分类添加子分类</asp:LinkButton>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">请在 <a href="../ViewClass.aspx">分类管理</a> 中选择主分类添加子分类。</asp:Panel>
<asp:Panel id="Panel3" runat="server">
第二步 主分类 <asp:Label id="typename" runat="server"></asp:Label> 的扩展属性 <asp:Label id="tablename" runat="server" Visible="False"></asp:Label><br>
<asp:RadioButtonList id="field_neworold" runat="server" AutoPostBack="True" RepeatDirection="Horizontal"><asp:ListItem Value="1">复制其它主分类的扩展属性</asp:ListItem></asp:RadioButtonList>
<asp:DropDownList id="oldfiledlist" runat="server"></asp:DropDownList>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:BoundColumn DataField="fieldnamechina" HeaderText="属性名"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldtypechina" HeaderText="类型"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldsize" HeaderText="长度"></asp:BoundColumn>
<asp:BoundColumn DataField="fieldtext" HeaderText="说明"></asp:BoundColumn>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<uc1:fieldadd id="Fieldadd1" runat="server"></uc1:fieldadd>
<asp:Button id="updatefield" runat="server" Text="刷新属性列表" CausesValidation="False"></asp:Button> <asp:Button id="next3" runat="server" Text="下一步" CausesValidation="False"></asp:Button> <asp:Label id="Label2" runat="server" Visible="False"></asp:Label>
</asp:Panel>
<asp:Panel id="Panel4" runat="server">
第三步 子分类名 <asp:TextBox id="goodstype2name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="goodstype2name" ErrorMessage="请输入子分类名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="goodstype2name" ValidationExpression="[^',&quot;&lt;&gt;]{1,50}" ErrorMessage="子分类名不能含引号、逗号或尖括号">*</asp:RegularExpressionValidator>
<asp:Button id="addtype2" runat="server" Text="添加"></asp:Button><br>
批量(逗号分隔) <asp:TextBox id="goodsalltype2name" runat="server"></asp:TextBox> <asp:Button id="addallclass2" runat="server" Text="批量添加" CausesValidation="False"></asp:Button> <asp:Label id="Label3" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid2" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="goodstype2" HeaderText="子分类"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="next4" runat="server" Text="完成" CausesValidation="False"></asp:Button>
</asp:Panel>
<asp:Panel id="Panel5" runat="server">
子分类 <asp:DropDownList id="goodstype2" runat="server"></asp:DropDownList> <asp:CheckBox id="alltype3" runat="server" AutoPostBack="True" Text="所有子分类"></asp:CheckBox><br>
次子分类名 <asp:TextBox id="goodstype3name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="goodstype3name" ErrorMessage="请输入次子分类名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator4" runat="server" ControlToValidate="goodstype3name" ValidationExpression="[^',&quot;&lt;&gt;]{1,50}" ErrorMessage="次子分类名不能含引号、逗号或尖括号">*</asp:RegularExpressionValidator>
<asp:Button id="addtype3" runat="server" Text="添加"></asp:Button><br>
批量(逗号分隔) <asp:TextBox id="goodsalltype3name" runat="server"></asp:TextBox> <asp:Button id="addalltype3" runat="server" Text="批量添加" CausesValidation="False"></asp:Button> <asp:Label id="Label4" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="DataGrid3" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="goodstype3" HeaderText="次子分类"></asp:BoundColumn>
<asp:BoundColumn DataField="goodstype2id" HeaderText="子分类"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete" CausesValidation="False"></asp:ButtonColumn>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:Button id="end" runat="server" Text="完成" CausesValidation="False"></asp:Button>
</asp:Panel>
<asp:Panel id="Panel6" runat="server">分类添加完成。<a href="addclass.aspx">继续添加</a> <a href="../ViewClass.aspx">分类管理</a></asp:Panel>
</form></body></html>
