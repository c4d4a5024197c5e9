<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ralralix.BLL" %>
<html>
<head><title>劳动合同</title></head>
<body>
<% PageBegin("人员管理", true);
	string empID = Request.QueryString["PARAM_EMPID"]; %>
<a href="EmpBase.aspx?EmpID=<%= empID %>">基本信息</a> <a href="EmpCont.aspx?empid=<%= empID %>">添加合同</a>
<table border="1">
<tr><td>合同类型</td><td>开始日期</td><td>结束日期</td><td>状态</td></tr>
<% foreach (DataRow con in new EmpSystem().GetEmpConTB(Convert.ToInt32(empID)).Rows) { %>
<tr><td><a href="EmpCont.aspx?ConID=<%= con["conid"] %>"><%= Server.HtmlEncode(con["catetory"].ToString()) %></a></td>
<td><%= ((DateTime)con["fdate"]).ToString("d") %></td><td><%= ((DateTime)con["tdate"]).ToString("d") %></td><td><%= con["status"] %></td></tr>
<% } %>
</table>
</body>
</html>
