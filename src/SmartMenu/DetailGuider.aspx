<%@ Page language="c#" Codebehind="DetailGuider.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.DetailGuider" %>
<html>
<head><title>办事指南</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="title" runat="server"></asp:Label></h3>
<asp:Label id="subTitle" runat="server"></asp:Label><br>
来源：<asp:Label id="Origin" runat="server"></asp:Label> 网址：<asp:Label id="netAddress" runat="server"></asp:Label>
日期：<asp:Label id="pubDate" runat="server"></asp:Label> 点击：<asp:Label id="click" runat="server"></asp:Label>
<table id="Table2" runat="server"><tr><td></td></tr></table>
</form>
</body>
</html>
