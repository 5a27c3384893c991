<%@ Control Language="c#" %>
<asp:Literal id="goodsname" runat="server"/> <asp:Literal id="goodsmoney2name" runat="server"/><asp:Literal id="goodsmoney2" runat="server"/>
