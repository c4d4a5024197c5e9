<%@ Page language="c#" Codebehind="HtmlUpdate.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.HtmlUpdate" ValidateRequest="false" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<ftb:FreeTextBox id="FreeTextBox1" runat="server"></ftb:FreeTextBox><br>
<input type="hidden" id="fileName" runat="server">
<asp:Button id="Create" runat="server" Text="保存"></asp:Button>
<asp:Button id="Button1" runat="server" Text="预览"></asp:Button>
</form>
</body>
</html>
