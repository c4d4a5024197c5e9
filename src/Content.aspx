<%@ Page language="c#" Codebehind="Content.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Content" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server"></asp:Label>
</form>
</body>
</html>
