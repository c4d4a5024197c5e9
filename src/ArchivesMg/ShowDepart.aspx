<%@ Page language="c#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="IThn.WebModules.Archives.Business" %>
<html>
<body>
<%
	// 选择机关名称，id 为 droplst2 时选择类属词；选中的值交回打开本页的窗口
	string id = Request.QueryString["id"];
	DataTable dt;
	if (id == "droplst2")
	{
		IThn.WebModules.DataMaintenance.Business.DataMaintenance words = new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
		words.Mai_Category = "类属词";
		dt = words.SelectCategoryMainIndexs().Tables[0];
	}
	else
	{
		dt = new Department().GetAllDepartment().Tables[0];
	}
	foreach (DataRow dr in dt.Rows)
	{
		string name = dr[id == "droplst2" ? "mai_content" : "dep_name"].ToString();
%>
<a href="#" onclick="window.opener.SetDepart('<%= Request.QueryString["formname"] %>','<%= id %>','<%= name %>',<%= Request.QueryString["postBack"] == "true" ? "true" : "false" %>);window.close();return false;"><%= Server.HtmlEncode(name) %></a><br>
<% } %>
<a href="AddDepart.aspx?<%= Request.QueryString %>">添加</a>
</body>
</html>
