<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.MainMenu" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>管理</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<h3>产品管理</h3>
<div id="ModifyProduct" runat="server">
<p><a href="AddCategroy.aspx">分类</a></p>
<p><a href="AddCategroyImg.aspx">分类图片</a></p>
<p><a href="AddProductSelectCategroy.aspx?q=AddProduct.aspx">菜品</a></p>
<p><a href="AddProductSelectCategroy.aspx?q=AddProductNote.aspx">菜品说明</a></p>
<p><a href="AddProductSelectCategroy.aspx?q=AddProductImg.aspx">菜品图片</a></p>
<p><a href="AddOptionCategroy.aspx">口味分类</a></p>
<p><a href="AddOptionSelectCategroy.aspx">口味</a></p>
<p><a href="AddPriorityMessage.aspx">叫起/备注</a></p>
<p><a href="AddPrinter.aspx">打印机</a></p>
</div>
<p><a href="SoldOutCategroy.aspx">沽清</a></p>
<p><a href="ChangePwd.aspx">修改密码</a></p>
<p><a href="/floorplan.aspx">返回</a></p>
</body>
</html>
