<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ralralix.BLL" %>
<%@ Import Namespace="ralralix.DA" %>
<html>
<body>
<%
	// 一个文件夹中的文件夹和文档；Id 为 0 时是最上层
	PageBegin("文档管理", true);
	int id = Convert.ToInt32(Request.QueryString["Id"] ?? Request.QueryString["id"]);
	Session["_fm_id"] = id;
%>
<p><%= Server.HtmlEncode(new FileA().GetDocPath(id)) %></p>
<a href="fmNewFolder.aspx?id=<%= id %>&type=-2">新建文件夹</a>
<a href="fmNewFile.aspx?fid=<%= id %>&type=-2">新建文档</a>
<a href="FileSearch.aspx">搜索文档</a>
<table border="1">
<tr><td>名称</td><td>说明</td><td>操作</td></tr>
<% foreach (DataRowView folder in new DocTree().GetTreeNodeFolder(id)) { %>
<tr><td><a href="SecurityFMPage.aspx?Id=<%= folder["FolderID"] %>">[<%= Server.HtmlEncode(folder["Name"].ToString()) %>]</a></td><td><%= Server.HtmlEncode(folder["Note"].ToString()) %></td>
<td><a href="fmNewFolder.aspx?id=<%= folder["FolderID"] %>&docid=<%= id %>&type=-3">编辑</a>
<a href="fmSelFolder.aspx?DocId=<%= id %>&FolderId=<%= folder["FolderID"] %>">移动</a></td></tr>
<% }
	foreach (DataRowView doc in new FileA().LoadDocFolder(id).Tables["fmDocFolder"].DefaultView) if (id != 0 || (int)doc["FolderID"] == 0) { %>
<tr><td><%= Server.HtmlEncode(doc["Name"].ToString()) %></td><td><%= Server.HtmlEncode(doc["Note"].ToString()) %></td>
<td><a href="fmNewFile.aspx?did=<%= doc["DocID"] %>&fid=<%= id %>&type=-3">编辑</a>
<a href="fmSelFolder.aspx?DocId=<%= doc["DocID"] %>&FolderId=<%= id %>">移动</a></td></tr>
<% } %>
</table>
</body>
</html>
