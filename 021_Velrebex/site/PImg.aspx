<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.PImg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>菜品图片</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="content"></div>
<div id="script" runat="server"></div>
</body>
</html>
