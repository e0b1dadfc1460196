<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.OpenItem" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>手写单</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" onsubmit="return false;">
<p>名称 <input type="text" id="Name" name="Name" /></p>
<p>价格 <input type="text" id="Price" name="Price" /></p>
<p>数量 <input type="text" id="Qty" name="Qty" value="1" /></p>
<p>打印机 <span id="PrinterName">不印单</span></p>
<div id="printerlist" runat="server"></div>
<p><input type="button" value="取消" onclick="location.replace('ShowOrderInfo.aspx');" /> <input type="button" id="ok" value="确定" onclick="OK_Click();" /></p>
</form>
<script>
// a hand-written item: name, price and quantity, printed on the kitchen printer chosen (Exec ORDEROPENITEM)
var PrinterID = 0;
function SetPrinterID(id, name) { PrinterID = id; document.getElementById('PrinterName').innerHTML = name; }
function v(id) { return document.getElementById(id).value; }
function OK_Click() {
    if (v('Name') == '' || isNaN(parseFloat(v('Price'))) || isNaN(parseFloat(v('Qty')))) { alert('名称 价格 数量'); return; }
    var r = exec('ORDEROPENITEM', { Name: v('Name'), Price: v('Price'), Qty: v('Qty'), PrinterID: PrinterID });
    if (parseInt(r) > 0) location.replace('ShowOrderInfo.aspx'); else say(r);
}
</script>
</body>
</html>
