<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<html>
<body>
<% PageBegin("信息箱", false); %>
您有<%= new ralralix.DA.MsgObj().MsgNotice(Convert.ToInt16(Empid))[1] %>封新信息需查阅。
<a href="MessageList.aspx?MsgBox=recnote" target="main" onclick="window.close()">查看</a>
</body>
</html>
