<%@ Page language="c#" AutoEventWireup="false" %>
<html><body>x</body></html>
