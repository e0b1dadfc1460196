<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.AddProduct" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>菜品</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblTitle" runat="server"></asp:Label>
<asp:Label ID="LblInfo" runat="server"></asp:Label>
</form>
<script>
var changed = false;
function Change() { changed = true; }
function done(r) { if (r != '1' && r != 'ok') say(r); location.replace(location.href); }
function SaveNumber(id, e) { if (changed) { changed = false; done(exec('MODIFYPRODUCTNUMBER', { ProductID: id, ProductNumber: e.value })); } }
function SaveName(id, e) { if (changed) { changed = false; done(exec('MODIFYPRODUCTNAME', { ProductID: id, Name: e.value })); } }
function SavePrice(id, t, e) { if (changed) { changed = false; done(exec('MODIFYPRODUCTPRICE', { ProductID: id, PriceTypeID: t, Price: e.value })); } }
function AddNew() { done(exec('ADDNEWPRODUCT', { CateID: arg('CateID'), Name: document.getElementById('Name').value, Price: document.getElementById('Price').value })); }
function Swap(a, b) { done(exec('SWAPPRODUCT', { ID1: a, ID2: b })); }
</script>
</body>
</html>
