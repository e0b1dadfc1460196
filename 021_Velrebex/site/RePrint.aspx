<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.RePrint" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>重印</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="LblOrderInfo" runat="server"></asp:Label>
</form>
<script>
var Info = '';
function Info_Click(e) { Info = e.textContent; document.getElementById('ok').disabled = false; }
function ConfirmOrder_Click(b) { say(exec('REPRINTORDER', { OrderID: OrderID, OtherInfo: Info })); location.replace('ShowOrderInfo.aspx'); }
</script>
</body>
</html>
