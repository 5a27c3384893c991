<%@ Page language="c#" Codebehind="set_pagestyle.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.set_pagestyle" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>样式方案</title><script>function visiblediv(h){document.getElementById('pv').innerHTML=h}function hiddendiv(){document.getElementById('pv').innerHTML=''}</script></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Err" runat="server" Visible="False"></asp:Label><div id="pv"></div>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="dirname" HeaderText="目录"></asp:BoundColumn>
<asp:BoundColumn DataField="stylename" HeaderText="名称"></asp:BoundColumn>
<asp:BoundColumn DataField="author" HeaderText="作者"></asp:BoundColumn>
<asp:BoundColumn DataField="datetime" HeaderText="时间"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="url" DataNavigateUrlField="url" HeaderText="网址"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="预览"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="广告位"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="颜色" DataNavigateUrlField="dirname" DataNavigateUrlFormatString="set_pagecss.aspx?stylename={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="图标" DataNavigateUrlField="dirname" DataNavigateUrlFormatString="set_pagecss_icon.aspx?stylename={0}"></asp:HyperLinkColumn>
<asp:TemplateColumn HeaderText="另存为"><ItemTemplate> <asp:TextBox runat="server"></asp:TextBox> <asp:Button runat="server" Text="另存为" CausesValidation="False" OnCommand="SaveAs"></asp:Button> </ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="类型"></asp:TemplateColumn>
<asp:ButtonColumn ButtonType="PushButton" Text="重新生成" CommandName="creatnewstyle"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p>方案名 <asp:TextBox id="stylename" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="stylename" ErrorMessage="请输入方案名">*</asp:RequiredFieldValidator><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="stylename" ValidationExpression="[A-Za-z_]+" ErrorMessage="方案名只能由字母及下划线组成">*</asp:RegularExpressionValidator>
作者 <asp:TextBox id="author" runat="server"></asp:TextBox>
网址 <asp:TextBox id="url" runat="server"></asp:TextBox>
邮件 <asp:TextBox id="email" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="邮件格式不对">*</asp:RegularExpressionValidator>
<asp:Button id="creatnewstyle" runat="server" Text="创建"></asp:Button> <asp:Label id="adderr" runat="server" Visible="False"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
