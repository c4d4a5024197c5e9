<%@ Page language="c#" Codebehind="MaintenanceCategory.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.MaintenanceCategory" %>
<html>
<head>
<script language="javascript">
function CloseWindow(){window.close();}
</script>
</head>
<body>
<form id="Category" method="post" runat="server">
<asp:Label id="Label1" runat="server"></asp:Label>：<asp:TextBox id="content" runat="server"></asp:TextBox>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
<asp:Label id="lblMsg" runat="server"></asp:Label><br>
<input type="hidden" id="cateValue" runat="server">
<asp:Button id="OKButton" runat="server" Text="确定"></asp:Button>
<asp:Button id="CancelButton" runat="server" Text="取消"></asp:Button>
</form>
<script language="javascript">document.Category=document.getElementById("Category");</script>
</body>
</html>
