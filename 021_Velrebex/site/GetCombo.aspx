<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.GetCombo" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>套餐</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
<script>
// the combo's parts: picked within each selection's bounds, then the combo line is added with them (Exec PRODUCTQUANTITY, ComboID)
function Combo_Click(group, id, isModifier, name) { pick(group, id); }
function del() { goback(); }
function ok_Click() {
    if (unmet()) return;
    var r = exec('PRODUCTQUANTITY', { OrderID: OrderID, ProductID: ProductID, Qty: Qty, FlagToGo: FlagToGo == 'True' ? 'true' : 'false', UnitPrice: UnitPrice, Amount: Amount,
        ProductPriceTypeID: ProductPriceTypeID, ItemID: '', ItemName: '', OptionID: '', OptionName: '', ComboID: ',' + picked().join(',') + ',', ModifierID: '' });
    if (!/^[0-9A-Fa-f-]{36}$/.test(r)) say(r);
    goback();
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
