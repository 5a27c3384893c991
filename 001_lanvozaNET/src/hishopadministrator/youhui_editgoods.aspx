<%@ Page language="c#" Codebehind="youhui_editgoods.aspx.cs" AutoEventWireup="false" Inherits="lanvoza.NET.hishopadministrator.youhui_editgoods" %>
<%@ Register TagPrefix="uc1" TagName="adminleft" Src="adminleft.ascx" %>
<html><head><title>编辑礼品</title></head><body><form runat="server" enctype="multipart/form-data"><uc1:adminleft id="Adminleft1" runat="server"></uc1:adminleft>
<p><asp:Label id="giftID" runat="server" Visible="False"></asp:Label>
礼品名 <asp:TextBox id="goodsname" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="goodsname" ErrorMessage="请输入礼品名">*</asp:RequiredFieldValidator><br>
价格 <asp:TextBox id="goodsmoney" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="goodsmoney" ValidationExpression="\d+(\.\d{1,4})?" ErrorMessage="请输入一个正确的金额数(小数点后最多4位)">*</asp:RegularExpressionValidator><br>
厂商 <asp:TextBox id="goodsinc" runat="server"></asp:TextBox><br>
小图 <asp:TextBox id="goodsimage" runat="server"></asp:TextBox><asp:Label id="oldimage" runat="server" Visible="False"></asp:Label> <input type="file" id="File1" runat="server"> <input type="button" id="upsoft" runat="server" value="上传"> <asp:Label id="viewimage" runat="server"></asp:Label><br>
大图 <asp:TextBox id="goodsbigimage" runat="server"></asp:TextBox><asp:Label id="oldbigimage" runat="server" Visible="False"></asp:Label> <input type="file" id="File2" runat="server"> <input type="button" id="upbigimages" runat="server" value="上传"> <asp:Label id="viewimage2" runat="server"></asp:Label><br>
说明 <asp:TextBox id="goodstext" runat="server" TextMode="MultiLine"></asp:TextBox><br>
<asp:DropDownList id="goodskind" runat="server"><asp:ListItem Value="1">虚拟</asp:ListItem><asp:ListItem Value="0">实物</asp:ListItem></asp:DropDownList>
<asp:CheckBox id="visible" runat="server" Text="显示"></asp:CheckBox>
<asp:Button id="Button1" runat="server" Text="保存"></asp:Button> <asp:Label id="Err" runat="server"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server" ShowMessageBox="True" ShowSummary="False"></asp:ValidationSummary></p>
</form></body></html>
