<%@ Page language="c#" Codebehind="adxmladd_2.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.adxmladd_2" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<%@ Register TagPrefix="uc1" TagName="adminclassgoods2db" Src="adminclassgoods2db.ascx" %>
<%@ Register TagPrefix="uc1" TagName="CreatHtmlnow" Src="CreatHtmlnow.ascx" %>
<html><head><title>广告管理</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:Label id="Nowadstype" runat="server"></asp:Label> <asp:Label id="EditNowadsErr" runat="server" Visible="False"></asp:Label>
<asp:DataGrid id="Nowads" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="imageurl" HeaderText="广告" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="navigateurl" HeaderText="链接"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="高"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"imagehigh") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"imagehigh") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="宽"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"imagewidth") %></ItemTemplate><EditItemTemplate> <asp:TextBox runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"imagewidth") %>'></asp:TextBox></EditItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="impressions" HeaderText="频率" ReadOnly="True"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="隐藏"><ItemTemplate> <asp:Label runat="server" Text='<%# DataBinder.Eval(Container.DataItem,"visible") %>'></asp:Label></ItemTemplate><EditItemTemplate> <asp:DropDownList runat="server"><asp:ListItem>否</asp:ListItem><asp:ListItem>是</asp:ListItem></asp:DropDownList></EditItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn Text="详细" DataNavigateUrlField="id" DataNavigateUrlFormatString="edit_adxml.aspx?id={0}"></asp:HyperLinkColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消"></asp:EditCommandColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<p><asp:RadioButtonList id="selectads" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">图片/Flash</asp:ListItem><asp:ListItem Value="1">HTML</asp:ListItem></asp:RadioButtonList><br>
<asp:Label id="adstext" runat="server">广告图片</asp:Label> <asp:TextBox id="Adsimagesurl" runat="server"></asp:TextBox> <input type="file" id="filename" runat="server"><input type="button" id="upfile" runat="server" value="上传"><br>
<asp:Label id="HTMLADSReadme" runat="server" Visible="False">HTML广告内容</asp:Label><uc1:CreatHtmlnow id="CreatHtmlnow1" runat="server" Visible="False"></uc1:CreatHtmlnow><br>
显示频率(0-100) <asp:TextBox id="impressions" runat="server">100</asp:TextBox><br>
链接 <asp:TextBox id="navigateurl" runat="server"></asp:TextBox><br>
说明 <asp:TextBox id="alternatetext" runat="server"></asp:TextBox><br>
宽 <asp:TextBox id="imagewidth" runat="server"></asp:TextBox> 高 <asp:TextBox id="imagehigh" runat="server"></asp:TextBox><br>
<uc1:adminclassgoods2db id="Adminclassgoods2db1" runat="server"></uc1:adminclassgoods2db><br>
<asp:Button id="addxmlads" runat="server" Text="添加"></asp:Button> <asp:Label id="addfanweierr" runat="server"></asp:Label> <asp:Label id="err" runat="server"></asp:Label></p>
</form></body></html>
