<%@ Control Language="c#" AutoEventWireup="false" Codebehind="CreatHtmlnow.ascx.cs" Inherits="lanvoza.NET.hishopadministrator.CreatHtmlnow" %>
<input type="hidden" id="WebEditor1" runat="server"><textarea id="<%=ClientID%>_edit" cols="80" rows="15" onchange="document.getElementById('<%=WebEditor1.ClientID%>').value=this.value"></textarea>
<script type="text/javascript">document.getElementById('<%=ClientID%>_edit').value=document.getElementById('<%=WebEditor1.ClientID%>').value;</script>
<asp:Label id="settextvalues" runat="server"></asp:Label>
