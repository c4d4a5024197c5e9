<%@ Page language="c#" Codebehind="MessageNotice.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Msg.MessageNotice" %>
<html>
<body>
您有<asp:Label id="lblTotal" runat="server"></asp:Label>封新信息需查阅。
<a href="MessageList.aspx?MsgBox=recnote" target="main" onclick="window.close()">查看</a>
</body>
</html>
