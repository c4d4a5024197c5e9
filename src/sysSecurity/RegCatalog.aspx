<%@ Page language="c#" Codebehind="RegCatalog.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.RegCatalog" %>
<html>
<body>
<a href="AddCatalog.aspx">添加目录</a>
<asp:DataGrid id="dgdCatalog" runat="server" DataSource="<%# CatalogTB %>" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="tabid" HeaderText="一级代码"></asp:BoundColumn>
<asp:BoundColumn DataField="indexid" HeaderText="二级代码"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="名称"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "name").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="说明"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "description").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="地址"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "url").ToString()) %></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</body>
</html>
