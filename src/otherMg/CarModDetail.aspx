<%@ Page language="c#" Codebehind="CarModDetail.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.otherMg.othrModDetail" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<h3><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
日期：<asp:Label id="lblDate" runat="server"></asp:Label>
<p><asp:Label id="lblContent" runat="server"></asp:Label></p>
</asp:Panel>
</form>
</body>
</html>
