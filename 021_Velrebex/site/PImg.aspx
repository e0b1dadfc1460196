<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.PImg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>菜品图片</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<script>
// the picture browser: one picture at a time, by its index
var Cur = 1, Id = 0;
function Pic(i, id) {
    Cur = i; Id = id;
    var d; try { d = Function('return ' + exec('PRODUCT.GET.INDEX', { Index: i, ProductID: id }))(); } catch (e) { return; }
    if (!d) return;
    document.getElementById('content').innerHTML = "<img src='" + d.ImgSrc + "' style='max-width:100%' onclick='Pic(Cur + 1, Id)' /><p>" + (d.ImgName || '') + "</p>";
}
</script>
<div id="content"></div>
<div id="script" runat="server"></div>
</body>
</html>
