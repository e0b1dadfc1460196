<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Floorplan" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>选择环境</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="content" runat="server"></div>
<p><a href="Sales.aspx">营业额</a> <a href="Admin/MainMenu.aspx">管理</a> <a href="Login.aspx?q=Logout">退出</a></p>
<script>
function o(fp) { location.href = 'default.aspx?fp=' + encodeURIComponent(fp); }
</script>
</body>
</html>
