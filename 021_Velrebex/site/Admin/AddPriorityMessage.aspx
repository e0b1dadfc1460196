<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.AddPriorityMessage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>叫起/备注</title>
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
function SaveCate(id, e) { if (changed) { changed = false; done(exec('ADDPRIORITYMESSAGE', { PriorityMessageID: id, Message: e.value })); } }
function SaveNew() { done(exec('ADDPRIORITYMESSAGE', { PriorityMessageID: 0, Message: document.getElementById('Message').value })); }
</script>
</body>
</html>
