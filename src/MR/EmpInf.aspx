<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ralralix.BLL" %>
<html>
<head><title>人员列表</title></head>
<body>
<% PageBegin("人员管理", true); %>
<a href="EmpBase.aspx">新建人员</a> <a href="EmpDel.aspx">停用帐号</a>
<table border="1">
<tr><td>编号</td><td>登录名</td><td>姓名</td><td>职务</td></tr>
<% foreach (DataRow branch in new DepSystem().GetBraTB().Rows)
	foreach (DataRow emp in new EmpSystem().GetEmpTB_By_QueryStr(branch["branchid"].ToString(), "", "").Rows) { %>
<tr><td><%= emp["empid"] %></td><td><a href="EmpBase.aspx?EmpID=<%= emp["empid"] %>"><%= Server.HtmlEncode(emp["loginid"].ToString()) %></a></td>
<td><%= Server.HtmlEncode(emp["empname"].ToString()) %></td><td><%= Server.HtmlEncode(emp["position"].ToString()) %></td></tr>
<% } %>
</table>
</body>
</html>
