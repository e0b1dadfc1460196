<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.OrderByAll" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>全部菜品</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="Menu" runat="server"></div>
<span id="TableValue" runat="server"></span>
<p>人数 <input type="text" id="PeopleValue" name="PeopleValue" runat="server" /></p>
<script>
// the picture screen: o adds one of a product, s shows its big picture
function o(id, t, togo) {
    var r = exec('ADDONEPRODUCT', { ProductID: id, Qty: 1, ProductPriceTypeID: t });
    var m = /'Qty':([\d.]+)/.exec(r);
    var e = document.getElementById('q_' + id);
    if (m && e) e.title = m[1]; else say(r);
}
function s(id) { location.href = 'ProductImg.aspx?ProductID=' + id + '&CateID=' + arg('CateID'); }
</script>
</body>
</html>
