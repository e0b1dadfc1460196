<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.ProductPrice" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>时价</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="ProductName" runat="server"></asp:Label>
<div id="key"><input type="text" id="num" name="num" /> <input type="button" value="确定" onclick="OK_Click();" /></div>
</form>
</body>
</html>
