<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.DeleteItem" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>删除原因</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="list" runat="server"></div>
<p><a href="ShowOrderInfo.aspx">返回</a></p>
<script>
function Info_Click(i, reason) {
    var e = document.getElementById('R_' + i);
    say(exec('DEL', { ID: ID, ReasonID: reason, Reason: e ? e.innerText : '' }));
    location.replace('ShowOrderInfo.aspx');
}
</script>
</body>
</html>
