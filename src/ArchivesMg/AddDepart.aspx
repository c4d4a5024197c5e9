<%@ Page language="c#" Codebehind="AddDepart.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.AddDepart" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="lblname" runat="server"></asp:Label><asp:TextBox id="departName" runat="server"></asp:TextBox>
<asp:Label id="Label1" runat="server" ForeColor="Red"></asp:Label><br>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button>
<asp:Button id="CancelButton" runat="server" Text="返回"></asp:Button>
</form>
</body>
</html>
