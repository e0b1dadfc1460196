<%@ Page Language="C#" AutoEventWireup="true" Inherits="Velrebex.Admin.AddImg" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>图片</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3 id="title" runat="server"></h3>
<asp:HiddenField ID="pid" runat="server" />
<asp:HiddenField ID="cid" runat="server" />
<asp:HiddenField ID="typ" runat="server" />
<p><asp:FileUpload ID="FileUpload1" runat="server" /></p>
<p><asp:Button ID="Upload" runat="server" Text="上传" OnClick="Upload_Click" /> <asp:Button ID="Button1" runat="server" Text="返回" OnClick="back_Click" /></p>
</form>
</body>
</html>
