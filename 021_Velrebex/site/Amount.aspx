<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Amount" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>金额</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="ProductName" runat="server"></asp:Label>
<div id="key"><input type="text" id="num" name="num" /> <input type="button" value="确定" onclick="OK_Click();" /></div>
<asp:Label ID="back" runat="server"></asp:Label>
</form>
<script>
function OK_Click() {
    var r = exec('ADDONEPRODUCTBYAMOUNY', { ItemID: arg('ID') || arg('ItemID'), ID: arg('ID') || arg('ItemID'), ProductID: arg('ProductID'), ProductPriceTypeID: arg('ProductPriceTypeID'), OrderID: arg('OrderID'),
        UnitPrice: arg('UnitPrice'), Qty: document.getElementById('num').value, Weight: document.getElementById('num').value, Amount: document.getElementById('num').value,
        Price: document.getElementById('num').value, FlagToGo: 'false', ItemName: '', OptionID: '', OptionName: '', ComboID: '', ModifierID: '' });
    if (!/'ErrCode':0/.test(r)) say(r);
    goback();
}
</script>
</body>
</html>
