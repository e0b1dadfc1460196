<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velrebex.Mobile.SelectTable" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>选台</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" />
</form>
</body>
</html>
