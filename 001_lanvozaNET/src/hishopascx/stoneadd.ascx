<%@ Control Language="c#" AutoEventWireup="false" Codebehind="stoneadd.ascx.cs" Inherits="lanvoza.NET.hishopascx.stoneadd" %>
<table>
<tr><td>店铺名称</td><td><asp:TextBox id="stonename" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="stonename" ErrorMessage="*"/></td></tr>
<tr><td>公司名称</td><td><asp:TextBox id="compayname" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="compayname" ErrorMessage="*"/></td></tr>
<tr><td>公司地址</td><td><asp:TextBox id="compayaddree" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="compayaddree" ErrorMessage="*"/></td></tr>
<tr><td>身份证</td><td><asp:TextBox id="idcard" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="idcard" ErrorMessage="*"/></td></tr>
<tr><td>电子邮件</td><td><asp:TextBox id="email" runat="server"/><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="*"/></td></tr>
<tr><td>QQ</td><td><asp:TextBox id="qq" runat="server"/><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="qq" ValidationExpression="\d*" ErrorMessage="*"/></td></tr>
<tr><td>MSN</td><td><asp:TextBox id="msn" runat="server"/></td></tr>
<tr><td>网站</td><td><asp:TextBox id="web" runat="server"/></td></tr>
<tr><td>电话</td><td><asp:TextBox id="tel" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="tel" ErrorMessage="*"/></td></tr>
<tr><td>结算地址</td><td><asp:TextBox id="reckoning_addre" runat="server"/></td></tr>
<tr><td>结算人</td><td><asp:TextBox id="reckoning_name" runat="server"/><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="reckoning_name" ErrorMessage="*"/></td></tr>
<tr><td>邮编</td><td><asp:TextBox id="reckoning_youbian" runat="server"/><asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="reckoning_youbian" ValidationExpression="\d*" ErrorMessage="*"/></td></tr>
<tr><td>保证金</td><td><asp:DropDownList id="money" runat="server"><asp:ListItem Value="500">500</asp:ListItem><asp:ListItem Value="1000">1000</asp:ListItem><asp:ListItem Value="2000">2000</asp:ListItem></asp:DropDownList></td></tr>
</table>
<asp:Label id="ERR" runat="server"/> <asp:Button id="next2" runat="server" Text="提交"/> <asp:Button id="update" runat="server" Text="修改"/>
