<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>登录</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" onsubmit="return login(this);">
<h3>点餐登录</h3>
<p>工号 <input type="text" name="ID" id="ID" /></p>
<p>密码 <input type="password" name="PWD" id="PWD" /></p>
<p><input type="submit" value="登录" /></p>
<div id="msg"></div>
</form>
<script>
function login(f) {
    var r = post('/Exec.aspx?Action=LOGIN', 'ID=' + encodeURIComponent(f.ID.value) + '&PWD=' + encodeURIComponent(f.PWD.value) + '&w=' + window.innerWidth + '&h=' + window.innerHeight);
    if (/^\d+$/.test(r)) location.replace('/floorplan.aspx'); else document.getElementById('msg').innerHTML = r;
    return false;
}
</script>
</body>
</html>
