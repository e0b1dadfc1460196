<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.ChangeTable" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>换台</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<p>原台 <input type="text" id="TableSrc" name="TableSrc" runat="server" /></p>
<p>新台 <input type="text" id="TableTar" name="TableTar" /></p>
<p><input type="button" value="换台" onclick="ChangeTable_Click()" /></p>
<script>
function ChangeTable_Click() {
    var t = document.createElement('textarea');   // the answer holds the table names HTML-encoded: the textarea gives them back as typed
    t.innerHTML = exec('CHANGETABLE', { TableSrc: document.getElementById('TableSrc').value, TableNew: document.getElementById('TableTar').value });
    say(t.value);
    location.replace('/');
}
</script>
</body>
</html>
