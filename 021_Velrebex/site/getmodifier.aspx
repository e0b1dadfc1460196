<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.GetModifier" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>加料</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
<script>
// a modifier picked or dropped goes on or off the product's line at once (Exec ADDMODIFIER toggles it); the default ones are put on a new line
function m_Click(group, id, item, name) {
    if (!pick(group, id)) return;
    var r = exec('ADDMODIFIER', { ItemID: '', ProductID: ProductID, PriceTypeID: ProductPriceTypeID, FlagToGo: 'false', ModifierID: id });
    if (!/^[0-9A-Fa-f-]{36}$/.test(r) && r != '0') { pick(group, id); say(r); }
}
function SetDefault(group, id, item, name) { if (arg('new')) m_Click(group, id, item, name); }
function Close_Click(n) { if (!unmet()) goback(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="back" runat="server"></asp:Label>
<asp:Label ID="lblTitle" runat="server"></asp:Label>
<asp:Label ID="LblInfo" runat="server"></asp:Label>
<asp:Label ID="LblButtom" runat="server"></asp:Label>
</form>
</body>
</html>
