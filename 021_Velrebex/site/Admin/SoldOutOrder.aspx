<%@ Page Language="C#" AutoEventWireup="true" EnableViewState="false" Inherits="Velrebex.Mobile.SoldOutOrder" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta charset="utf-8" /><meta name="viewport" content="width=device-width, initial-scale=1" />
<title>沽清</title>
<link rel="stylesheet" href="/css/m.css" /><script src="/js/m.js"></script>
</head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblTitle" runat="server"></asp:Label>
<asp:Label ID="LblInfo" runat="server"></asp:Label>
</form>
<script>
function SetSoldOut(id) { exec('SETSOLDOUT', { ProductID: id }); location.replace(location.href); }
</script>
</body>
</html>
