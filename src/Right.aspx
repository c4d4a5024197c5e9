<%@ Page language="c#" Codebehind="Right.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Right" %>
<html>
<body bgcolor="#336699">
<form id="Form1" method="post" runat="server">
机构：<asp:Label id="brachName" runat="server"></asp:Label><br>
角色：<asp:Label id="roleName" runat="server"></asp:Label><br>
姓名：<asp:Label id="userName" runat="server"></asp:Label><br>
日期：<asp:Label id="loadDate" runat="server"></asp:Label><br>
<asp:Label id="lblNew" runat="server"></asp:Label><br>
<asp:Label id="archive" runat="server"></asp:Label><br>
<asp:Label id="meeting" runat="server"></asp:Label>
<p>公告</p>
<asp:DataList id="dgCurrtBullitin" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Bul_Title") %></ItemTemplate></asp:DataList>
<p>已发布公告</p>
<asp:DataList id="dgPubishBullitin" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Bul_Title") %></ItemTemplate></asp:DataList>
</form>
</body>
</html>
