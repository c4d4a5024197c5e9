<%@ Page language="c#" Codebehind="DetailFeedBack.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.OuterNet.DetailFeedBack" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="title" runat="server"></asp:Label></h3>
姓名：<asp:Label id="name" runat="server"></asp:Label> 电话：<asp:Label id="phone" runat="server"></asp:Label>
电子邮件：<asp:Label id="email" runat="server"></asp:Label><br>
地址：<asp:Label id="address" runat="server"></asp:Label> 邮编：<asp:Label id="zp" runat="server"></asp:Label> 日期：<asp:Label id="pubdate" runat="server"></asp:Label>
<table id="Feedcontent" runat="server"><tr><td></td></tr></table>
</form>
</body>
</html>
