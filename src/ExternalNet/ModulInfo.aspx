<%@ Page language="c#" Codebehind="ModulInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.ModulInfo" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<h3><asp:Label id="title" runat="server"></asp:Label></h3>
<asp:Label id="subTitle" runat="server"></asp:Label><br>
来源：<asp:Label id="Origin" runat="server"></asp:Label> 网址：<asp:Label id="netAddress" runat="server"></asp:Label>
发布日期：<asp:Label id="pubDate" runat="server"></asp:Label> 点击：<asp:Label id="click" runat="server"></asp:Label>
<table id="Table2" runat="server"><tr><td></td></tr></table>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
