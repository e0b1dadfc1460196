<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Categroy" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>点菜</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="Menu" runat="server"></div>
<span id="TableValue" runat="server"></span>
<p>人数 <input type="text" id="PeopleValue" name="PeopleValue" runat="server" /></p>
<div id="productlist" runat="server"></div>
<script>
function p(t, u, cate) { location.href = 'order.aspx?CateID=' + cate; }
function c(t, u, cate) { location.href = 'Categroy.aspx?CID=' + cate; }
</script>
</body>
</html>
