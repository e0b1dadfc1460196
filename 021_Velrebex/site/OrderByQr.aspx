<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.OrderByQr" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>点菜</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="headMenu" runat="server"></div>
<div id="content" runat="server"></div>
<div id="Infotool" runat="server"></div>
</body>
</html>
