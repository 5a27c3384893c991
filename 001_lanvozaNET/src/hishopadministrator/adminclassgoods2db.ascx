<%@ Control Language="c#" AutoEventWireup="false" Codebehind="adminclassgoods2db.cs" Inherits="lanvoza.NET.hishopadministrator.adminclassgoods2db" %>
<%@ Register TagPrefix="uc1" TagName="selectclass" Src="selectclass.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectclass2" Src="selectclass2.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectclass3" Src="selectclass3.ascx" %>
<%@ Register TagPrefix="uc1" TagName="selectgoods" Src="selectgoods.ascx" %>
<asp:DataGrid id="dblist" runat="server" AutoGenerateColumns="False" OnItemDataBound="dblist_itembind" OnDeleteCommand="dblist_del">
<Columns>
<asp:BoundColumn DataField="id" HeaderText="ID"></asp:BoundColumn>
<asp:BoundColumn DataField="classtype" HeaderText="·¶Î§"></asp:BoundColumn>
<asp:BoundColumn DataField="classid" HeaderText="Ãû³Æ"></asp:BoundColumn>
<asp:BoundColumn DataField="baohanxiaji" HeaderText="ÏÂ¼¶"></asp:BoundColumn>
<asp:ButtonColumn CausesValidation="False" Text="É¾³ý" CommandName="Delete"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:RadioButtonList id="RadioButtonList1" runat="server" AutoPostBack="True" RepeatDirection="Horizontal" RepeatLayout="Flow" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged"></asp:RadioButtonList>
<asp:CheckBox id="Baohanxiaji" runat="server" Text="°üº¬ÏÂ¼¶"></asp:CheckBox>
<uc1:selectclass id="Selectclass1" runat="server" Visible="False"></uc1:selectclass>
<uc1:selectclass2 id="Selectclass2" runat="server" Visible="False"></uc1:selectclass2>
<uc1:selectclass3 id="Selectclass3" runat="server" Visible="False"></uc1:selectclass3>
<uc1:selectgoods id="Selectgoods1" runat="server" Visible="False"></uc1:selectgoods>
<asp:TextBox id="key" runat="server" Visible="False"></asp:TextBox><asp:Button id="sousuo" runat="server" Visible="False" CausesValidation="False" Text="ËÑË÷"></asp:Button>
<asp:Button id="Addfanwei" runat="server" Enabled="False" CausesValidation="False" Text="Ìí¼Ó·¶Î§"></asp:Button>
<asp:Label id="Err" runat="server"></asp:Label>
