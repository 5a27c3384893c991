<%@ Page language="c#" Codebehind="userquestion.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.userquestion" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>客户留言</title></head><body><form runat="server"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<asp:RadioButtonList id="questiontype" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Value="0" Selected="True">未回复</asp:ListItem><asp:ListItem Value="1">已回复</asp:ListItem><asp:ListItem Value="2">精彩留言</asp:ListItem></asp:RadioButtonList> <asp:Button id="viewquestion" runat="server" Text="查看"></asp:Button>
<asp:Label id="Err" runat="server"></asp:Label>
<asp:DataGrid id="questionlist" runat="server" AutoGenerateColumns="False" AllowPaging="True" AllowCustomPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="留言"><ItemTemplate><asp:Label id="question" runat="server"></asp:Label><br><asp:TextBox id="answer" runat="server" TextMode="MultiLine"></asp:TextBox><asp:Button id="addanswer" runat="server" Text="回复" OnCommand="onaddanswer"></asp:Button><br><asp:DropDownList id="fastanswer" runat="server"></asp:DropDownList><asp:Button id="addfastanswer" runat="server" Text="快速回复" OnCommand="onaddfastanswer"></asp:Button></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="auditing" HeaderText="审核"></asp:BoundColumn>
<asp:ButtonColumn CommandName="Select"></asp:ButtonColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
<asp:TemplateColumn HeaderText="精彩"><ItemTemplate> <asp:LinkButton runat="server" OnCommand="onaddembody">设为精彩</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<p>快速回复</p>
<asp:DataGrid id="fastquestionlist" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="fastquestion" HeaderText="快速回复"></asp:BoundColumn>
<asp:ButtonColumn Text="删除" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:TextBox id="newfastanswer" runat="server"></asp:TextBox> <asp:Button id="addnewfastanswer" runat="server" Text="添加"></asp:Button> <asp:Label id="Err2" runat="server"></asp:Label>
</form></body></html>
