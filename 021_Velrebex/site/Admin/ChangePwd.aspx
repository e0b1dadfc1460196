<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velrebex.Mobile.ChangePwd" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>修改密码</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<p>原密码 <asp:TextBox ID="OldPwd" runat="server" TextMode="Password"></asp:TextBox></p>
<p>新密码 <asp:TextBox ID="NewPwd" runat="server" TextMode="Password"></asp:TextBox></p>
<p>再输一次 <asp:TextBox ID="NewPwdRe" runat="server" TextMode="Password"></asp:TextBox></p>
<p><asp:Button ID="btnLogin" runat="server" Text="确定" OnClick="btnLogin_Click" /> <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" /></p>
</form>
</body>
</html>
