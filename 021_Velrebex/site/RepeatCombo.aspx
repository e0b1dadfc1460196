<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.RepeatCombo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>套餐</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
<script>
// "再来一份" of a combo: its parts are picked again and a new combo line is added with them
function Combo_Click(group, id, name) { pick(group, id); }
function del() { location.replace('ShowOrderInfo.aspx'); }
function ok() {
    if (unmet()) return;
    var r = exec('PRODUCTQUANTITY', { OrderID: '', ProductID: ProductID, Qty: 1, FlagToGo: 'false', UnitPrice: 0, Amount: 0, ProductPriceTypeID: 1,
        ItemID: '', ItemName: '', OptionID: '', OptionName: '', ComboID: ',' + picked().join(',') + ',', ModifierID: '' });
    if (!/^[0-9A-Fa-f-]{36}$/.test(r)) say(r);
    location.replace('ShowOrderInfo.aspx');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="back" runat="server"></asp:Label>
<asp:Label ID="lblTitle" runat="server"></asp:Label>
<asp:Label ID="LblInfo" runat="server"></asp:Label>
<asp:Label ID="LblBtn" runat="server"></asp:Label>
</form>
</body>
</html>
