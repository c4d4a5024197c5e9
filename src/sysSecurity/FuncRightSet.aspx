<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="ralralix.Common.Data" %>
<html>
<body>
<%
	// 每个人员在一个模块上的权限级别（0 无，1 查看，2 添加，3 修改，4 删除），即 PageBase 读的 funcright
	PageBegin("模块管理", true);
	int funcID = Convert.ToInt32(Request.QueryString["funcid"]);
	if (Request.HttpMethod == "POST" && EmpRightCode >= 3)
	{
		int empID = Convert.ToInt32(Request.Form["empid"]);
		int code = Convert.ToInt32(Request.Form["rightcode"]);
		SqlHelper.ExecuteNonQuery("delete from funcright where funcid=@funcid and empid=@empid", new SqlParameter("@funcid", funcID), new SqlParameter("@empid", empID));
		SqlHelper.ExecuteNonQuery("insert into funcright (funcid, empid, rightcode) values (@funcid, @empid, @code)",
			new SqlParameter("@funcid", funcID), new SqlParameter("@empid", empID), new SqlParameter("@code", code));
	}
%>
<p><%= Server.HtmlEncode(SqlHelper.ExecuteScalar("select funcname from func where funcid=@id", new SqlParameter("@id", funcID)).ToString()) %></p>
<table border="1">
<tr><td>人员</td><td>权限级别</td></tr>
<% foreach (DataRow dr in SqlHelper.ExecuteDataSet("select e.empid, e.empname, coalesce(r.rightcode, 0) as rightcode from mrbaseinf e " +
	"left join funcright r on r.empid=e.empid and r.funcid=@funcid order by e.empid", new SqlParameter("@funcid", funcID)).Tables[0].Rows) { %>
<tr><td><%= Server.HtmlEncode(dr["empname"].ToString()) %></td><td>
<form method="post"><input type="hidden" name="empid" value="<%= dr["empid"] %>">
<input type="text" name="rightcode" value="<%= dr["rightcode"] %>" size="2"><input type="submit" value="设置"></form></td></tr>
<% } %>
</table>
<a href="Moduleadmin.aspx">返回</a>
</body>
</html>
