<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Wx.WxCustomerReg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>会员注册</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="f" runat="server" method="post">
<asp:HiddenField ID="WxID" runat="server" />
<asp:HiddenField ID="TableID" runat="server" />
<asp:HiddenField ID="StoreCode" runat="server" />
<asp:HiddenField ID="EventType" runat="server" />
<p><asp:Label ID="Desc" runat="server"></asp:Label></p>
<asp:Label ID="tfrom" runat="server"></asp:Label>
</form>
<script>
function v(id) { var e = document.getElementById(id); return e ? e.value : ''; }
function ok() {
    location.replace(location.pathname + location.search.replace(/&(tName|tMobile|m|d)=[^&]*/g, '') + '&tName=' + encodeURIComponent(v('tname')) + '&tMobile=' + encodeURIComponent(v('tmobile')) + '&m=' + v('month') + '&d=' + v('day'));
}
function skil() { location.replace('wx.aspx?' + v('StoreCode') + '~12~' + v('TableID') + '~' + v('WxID')); }
</script>
</body>
</html>
