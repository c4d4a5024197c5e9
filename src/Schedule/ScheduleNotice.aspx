<%@ Page language="c#" Codebehind="ScheduleNotice.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Schedule.ScheduleNotice" %>
<html>
<body>
<form id="MessageNotice" method="post" runat="server">
<asp:Label id="Label1" runat="server">日程提醒</asp:Label><br>
<asp:Label id="lblTitle" runat="server"></asp:Label><br>
<asp:Label id="lblTotal" runat="server"></asp:Label>
<button id="btnExit" runat="server" onclick="window.close()">关闭</button>
</form>
</body>
</html>
