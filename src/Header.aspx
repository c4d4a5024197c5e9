<%@ Page language="c#" Codebehind="Header.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.header" %>
<html>
<body><h2>办公自动化系统</h2></body>
</html>
