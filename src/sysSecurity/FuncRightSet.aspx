<%@ Page language="c#" Codebehind="FuncRightSet.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.FuncRightSet" %>
<html>
<body>
<p><asp:Label id="lblFuncName" runat="server"></asp:Label></p>
<asp:DataGrid id="dgdRight" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="人员"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "empname").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="权限级别"><ItemTemplate><form method="post"><input type="hidden" name="empid" value="<%# DataBinder.Eval(Container.DataItem, "empid") %>">
<input type="text" name="rightcode" value="<%# DataBinder.Eval(Container.DataItem, "rightcode") %>" size="2"><input type="submit" value="设置"></form></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<a href="Moduleadmin.aspx">返回</a>
</body>
</html>
