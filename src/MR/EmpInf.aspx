<%@ Page language="c#" Codebehind="EmpInf.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpInf" %>
<html>
<head><title>人员列表</title></head>
<body>
<a href="EmpBase.aspx">新建人员</a> <a href="EmpDel.aspx">停用帐号</a>
<asp:DataGrid id="dgdEmp" runat="server" DataSource="<%# EmpTB %>" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="empid" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="登录名"><ItemTemplate><a href="EmpBase.aspx?EmpID=<%# DataBinder.Eval(Container.DataItem, "empid") %>"><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "loginid").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="姓名"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "empname").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="职务"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "position").ToString()) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</body>
</html>
