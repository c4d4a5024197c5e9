<%@ Page language="c#" Codebehind="PubDetail.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Pub.PubDetail" %>
<html>
<head><title>信息内容</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<h3><asp:Label id="lblTitle" runat="server"></asp:Label></h3>
发布日期：<asp:Label id="lblDate" runat="server"></asp:Label>
点击：<asp:Label id="lblClick" runat="server"></asp:Label>
<p><asp:Label id="lblContent" runat="server"></asp:Label></p>
</asp:Panel>
</form>
</body>
</html>
