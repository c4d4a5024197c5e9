<%@ Page language="c#" Codebehind="Main.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Main" %>
<% string query = Request["id"] == null ? "" : Server.UrlEncode(Request["id"]); %>
<html>
<frameset rows="30,*" border="0">
<frame name="tabs" src="top.aspx<%= query == "" ? "" : "?id=" + query %>" scrolling="no">
<frame name="content" src="Content.aspx<%= query == "" ? "" : "?tabindex=" + query %>">
</frameset>
</html>
