<%@ Page language="c#" %>
<%@ Register TagPrefix="uc1" TagName="top_nav" Src="~/hishopascx/Top/top_nav.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage" Src="~/hishopascx/usermanage.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_err" Src="~/Newindex/usermanage_err.ascx" %>
<%@ Register TagPrefix="uc1" TagName="add2order_paymentarea" Src="~/Newindex/add2order_paymentarea.ascx" %>
<%@ Register TagPrefix="uc1" TagName="add2order_paymentmode" Src="~/Newindex/add2order_paymentmode.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_advance_addadvance_money" Src="~/Newindex/usermanage_advance_addadvance_money.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_advance_addadvance" Src="~/Newindex/usermanage_advance_addadvance.ascx" %>
<%@ Register TagPrefix="uc1" TagName="usermanage_advance_addadvance_list" Src="~/Newindex/usermanage_advance_addadvance_list.ascx" %>
<html><head></head>
<body><form id="Form1" method="post" runat="server">
<uc1:top_nav id="Top_nav1" runat="server"/>
<uc1:usermanage id="Usermanage1" runat="server"/>
<uc1:usermanage_err id="usermanage_err" runat="server"/>
<uc1:add2order_paymentarea id="add2order_paymentarea" runat="server"/>
<uc1:add2order_paymentmode id="add2order_paymentmode" runat="server"/>
<uc1:usermanage_advance_addadvance_money id="usermanage_advance_addadvance_money" runat="server"/>
<uc1:usermanage_advance_addadvance id="usermanage_advance_addadvance" runat="server"/>
<uc1:usermanage_advance_addadvance_list id="usermanage_advance_addadvance_list" runat="server"/>
</form></body></html>
