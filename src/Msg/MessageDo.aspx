<%@ Page language="c#" %>
<html>
<body>
<p><%= Request.QueryString["flag"] == "1" ? "信息已发送！" : "信息已存入草稿箱！" %></p>
<a href="MessageList.aspx?MsgBox=recnote">收件箱</a> <a href="MessageList.aspx?MsgBox=sendnote">已发送</a>
<a href="MessageList.aspx?MsgBox=caonote">草稿箱</a> <a href="SendMessage.aspx?flag=1">写信息</a>
</body>
</html>
