<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.OrderInfo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>备注</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="content" runat="server"></div>
<div id="infos" runat="server"></div>
<p><input type="button" value="确定" onclick="save();" /> <input type="button" value="返回" onclick="location.replace('ShowOrderInfo.aspx');" /></p>
<script>
function Info_Click(e) { e.className = e.className == 'st2s' ? 'st2' : 'st2s'; }
function save() {
    var s = [], l = document.querySelectorAll('#infos .st2s');
    for (var i = 0; i < l.length; i++) s.push(l[i].innerText);
    say(exec('ORDERINFO', { OrderID: OrderID, OtherInfo: s.join(' ') }));
    location.replace('ShowOrderInfo.aspx');
}
</script>
</body>
</html>
