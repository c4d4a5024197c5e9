<%@ Page language="c#" Codebehind="WebForm1.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Pub.WebForm1" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
</form>
</body>
</html>
