<%@ Page language="c#" Codebehind="DetailDownload.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.DetailDownload" %>
<html>
<head><title>下载</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="Name" runat="server"></asp:Label></h3>
类型：<asp:Label id="Category" runat="server"></asp:Label> 上传人：<asp:Label id="Person" runat="server"></asp:Label>
日期：<asp:Label id="downDate" runat="server"></asp:Label> 下载次数：<asp:Label id="Click" runat="server"></asp:Label><br>
<asp:Label id="Introduction" runat="server"></asp:Label><br>
<asp:HyperLink id="down" runat="server">下载</asp:HyperLink>
</form>
</body>
</html>
