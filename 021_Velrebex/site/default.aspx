<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Default" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>台位</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<p><a href="floorplan.aspx">楼面</a></p>
<div id="content" runat="server"></div>
<script>
function p(t, name) { location.href = 't.aspx?t=' + t + '&TableName=' + encodeURIComponent(name); }
function c(t, name) { location.href = 't.aspx?t=' + t + '&TableName=' + encodeURIComponent(name) + '&q=ShowOrderInfo.aspx'; }
</script>
</body>
</html>
