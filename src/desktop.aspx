<%@ Page language="c#" %>
<html>
<body><h3>欢迎使用办公自动化系统</h3></body>
</html>
