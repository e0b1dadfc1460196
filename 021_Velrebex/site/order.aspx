<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.OrderByImg" %>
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
// the picture screen: o adds one of a product, s shows its big picture, combo puts a combo together on GetCombo.aspx (as Qty_Click does)
function o(id, t, togo) {
    var r = exec('ADDONEPRODUCT', { ProductID: id, Qty: 1, ProductPriceTypeID: t });
    var m = /'Qty':([\d.]+)/.exec(r);
    var e = document.getElementById('q_' + id);
    if (m && e) e.title = m[1]; else say(r);
}
function s(id) { location.href = 'ProductImg.aspx?ProductID=' + id + '&CateID=' + arg('CateID'); }
function combo(CateID, ProductID, PriceType, Price) {
    location.href = 'GetCombo.aspx?ProductID=' + ProductID + '&Qty=1&FlagToGo=false&UnitPrice=' + Price + '&ProductPriceTypeID=' + PriceType + '&OrderID=&CateID=' + CateID + '&backfile=' + page();
}
</script>
</body>
</html>
