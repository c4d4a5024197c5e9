<%@ Page language="c#" Codebehind="SetRightType.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.SetRightType" %>
<html>
<body>
<a href="ShowBranch.aspx">按部门设置权限</a>
</body>
</html>
