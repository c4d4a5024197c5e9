<%@ Page language="c#" Codebehind="MessageDo.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Msg.MessageDo" %>
<html>
<body>
<p><asp:Label id="lblDo" runat="server"></asp:Label></p>
<a href="MessageList.aspx?MsgBox=recnote">收件箱</a> <a href="MessageList.aspx?MsgBox=sendnote">已发送</a>
<a href="MessageList.aspx?MsgBox=caonote">草稿箱</a> <a href="SendMessage.aspx?flag=1">写信息</a>
</body>
</html>
