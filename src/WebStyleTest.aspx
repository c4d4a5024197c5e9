<%@ Page language="c#" Codebehind="WebStyleTest.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.WebStyleTest" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
</form>
</body>
</html>
