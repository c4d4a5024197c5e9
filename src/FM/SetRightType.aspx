<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<html>
<body>
<%
	// 选择授权方式；type 4 为文件夹，5 为文档，0 为从部门选择页返回
	PageBegin("文档管理", true);
	if (Request.QueryString["type"] != "0") Session["RightType"] = Convert.ToInt32(Request.QueryString["type"]);
%>
<a href="ShowBranch.aspx">按部门设置权限</a>
</body>
</html>
