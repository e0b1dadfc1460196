<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.RepeatModifier" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>加料</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
<script>
// "再来一份" of a line with modifiers: the modifiers are picked, then the line is ordered again with them (Exec REPEATMODIFIER)
function m_Click(group, id, item, name) { pick(group, id); }
function SetDefault(group, id, item, name) { pick(group, id); }
function Cancel_Click() { location.replace('ShowOrderInfo.aspx'); }
function OK_Click() {
    if (unmet()) return;
    exec('REPEATMODIFIER', { ID: ItemID, ItemID: ItemID, MIDS: picked().join(',') });
    location.replace('ShowOrderInfo.aspx');
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="back" runat="server"></asp:Label>
<asp:Label ID="lblTitle" runat="server"></asp:Label>
<asp:Label ID="LblInfo" runat="server"></asp:Label>
</form>
</body>
</html>
