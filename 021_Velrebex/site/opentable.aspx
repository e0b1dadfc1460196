<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.OpenTable" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>开台</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<span id="TableName" runat="server"></span>
<p>人数 <input type="text" id="people" name="people" runat="server" /></p>
<p>定台人 <input type="text" id="salesuser" name="salesuser" runat="server" /></p>
<p><span id="btnOK" runat="server" class="btn" onclick="ok_Click();">开台</span></p>
<div id="script" runat="server"></div>
<script>
var SalesUserID = 0;
function SetUserID(id, name) { SalesUserID = id; document.getElementById('salesuser').value = name; }
function ok_Click() {
    say(exec('SETNUMBEROFPEOPLE', { NumberOfPeople: document.getElementById('people').value, UserID: SalesUserID, UserName: document.getElementById('salesuser').value, OrderID: '' }));
    location.replace(url);
}
</script>
</body>
</html>
