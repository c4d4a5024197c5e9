<%@ Page language="c#" Codebehind="Calendar.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.PM.Calendar" %>
<html>
<head>
<script language="javascript">
function CloseWindow(){window.close();}
</script>
</head>
<body>
<form id="Calendar" method="post" runat="server">
<asp:DropDownList id="MonthSelect" runat="server" AutoPostBack="True" OnSelectedIndexChanged="MonthSelect_SelectedIndexChanged"></asp:DropDownList>
<asp:DropDownList id="YearSelect" runat="server" AutoPostBack="True" OnSelectedIndexChanged="YearSelect_SelectedIndexChanged"></asp:DropDownList>
<asp:Calendar id="Cal" runat="server" OnSelectionChanged="Cal_SelectionChanged"></asp:Calendar>
<asp:Label id="lblDate" runat="server"></asp:Label>
<input type="hidden" id="datechosen" runat="server">
<asp:Button id="OKButton" runat="server" Text="确定"></asp:Button>
<asp:Button id="CancelButton" runat="server" Text="取消"></asp:Button>
</form>
<script language="javascript">document.Calendar=document.getElementById("Calendar");</script>
</body>
</html>
