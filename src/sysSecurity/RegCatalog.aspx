<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ralralix.Common.Data" %>
<html>
<body>
<% PageBegin("目录管理", true); %>
<a href="AddCatalog.aspx">添加目录</a>
<table border="1">
<tr><td>一级代码</td><td>二级代码</td><td>名称</td><td>说明</td><td>地址</td></tr>
<% foreach (DataRow dr in SqlHelper.ExecuteDataSet("select * from catalog order by tabid, indexid").Tables[0].Rows) { %>
<tr><td><%= dr["tabid"] %></td><td><%= dr["indexid"] %></td><td><%= Server.HtmlEncode(dr["name"].ToString()) %></td>
<td><%= Server.HtmlEncode(dr["description"].ToString()) %></td><td><%= Server.HtmlEncode(dr["url"].ToString()) %></td></tr>
<% } %>
</table>
</body>
</html>
