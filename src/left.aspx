<%@ Page language="c#" Codebehind="left.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.left" %>
<html>
<body>
<p><%= username %><br><%= str_date %></p>
<ul>
<li><a href="Main.aspx?id=1" target="main">信息发布</a></li>
<li><a href="Main.aspx?id=2" target="main">其他管理</a></li>
<li><a href="Main.aspx?id=3" target="main">公文管理</a></li>
<li><a href="Main.aspx?id=4" target="main">数据维护</a></li>
<li><a href="Main.aspx?id=5" target="main">人员管理</a></li>
<li><a href="Main.aspx?id=6" target="main">会议管理</a></li>
<li><a href="Main.aspx?id=7" target="main">文档管理</a></li>
<li><a href="Main.aspx?id=8" target="main">信息箱</a></li>
<li><a href="Main.aspx?id=9" target="main">日程安排</a></li>
<li><a href="Main.aspx?id=10" target="main">外网管理</a></li>
<li><a href="Main.aspx?id=11" target="main">服务</a></li>
<li><a href="Main.aspx?id=12" target="main">法律顾问</a></li>
<li><a href="Main.aspx?id=13" target="main">系统安全</a></li>
<li><a href="Main.aspx?id=14" target="main">项目管理</a></li>
</ul>
</body>
</html>
