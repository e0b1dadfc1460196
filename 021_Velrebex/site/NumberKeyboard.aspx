<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.NumberKeyboard" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>键盘</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<div id="key"><input type="text" id="num" name="num" /><br />
<input type="button" value="1" onclick="k(this)" /><input type="button" value="2" onclick="k(this)" /><input type="button" value="3" onclick="k(this)" /><br />
<input type="button" value="4" onclick="k(this)" /><input type="button" value="5" onclick="k(this)" /><input type="button" value="6" onclick="k(this)" /><br />
<input type="button" value="7" onclick="k(this)" /><input type="button" value="8" onclick="k(this)" /><input type="button" value="9" onclick="k(this)" /><br />
<input type="button" value="清除" onclick="document.getElementById('num').value = '';" /><input type="button" value="0" onclick="k(this)" /><input type="button" value="确定" onclick="OK_Click();" /></div>
<script>
// the number keys of the page that sent here (OrderOld's ShowKey): the value of field id; the guest count is saved (Exec SETNUMBEROFPEOPLE)
document.getElementById('num').value = value || '';
function k(b) { document.getElementById('num').value += b.value; }
function OK_Click() {
    var v = document.getElementById('num').value;
    if (id == 'NumberOfPeople') say(exec('SETNUMBEROFPEOPLE', { NumberOfPeople: v, UserID: 0, UserName: '', OrderID: '' }).replace(/^ok$/, ''));
    location.replace(document.referrer || 'OrderOld.aspx');
}
</script>
</body>
</html>
