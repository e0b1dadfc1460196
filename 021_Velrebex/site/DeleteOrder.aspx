<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.DeleteOrder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>取消订单</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="LblOrderInfo" runat="server"></asp:Label>
</form>
<script>
var ReasonID = 0;
function Info_Click(e, reason) { ReasonID = reason; document.getElementById('ok').disabled = false; }
function ConfirmOrder_Click(b) { say(exec('DELETEORDER', { OrderID: OrderID, ReasonID: ReasonID })); location.replace('/'); }
</script>
</body>
</html>
