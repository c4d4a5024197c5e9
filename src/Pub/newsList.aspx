<%@ Page language="c#" Codebehind="newsList.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Pub.newsinfo" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
</form>
</body>
</html>
