<%@ Page language="c#" Codebehind="DepInf.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.DepInf" %>
<html>
<head><title>部门管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="AddDepLink" runat="server">添加部门</asp:HyperLink>
<asp:DataGrid id="dgdDep" runat="server" DataSource="<%# DepTB %>" DataKeyField="DepID" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="DepID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="DepName" HeaderText="部门名称"></asp:BoundColumn>
<asp:BoundColumn DataField="BranchName" HeaderText="机构"></asp:BoundColumn>
<asp:BoundColumn DataField="Manager" HeaderText="负责人"></asp:BoundColumn>
<asp:BoundColumn DataField="Tel1" HeaderText="电话"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><asp:ImageButton id="Imagebutton2" runat="server" CommandName="Delete" AlternateText="删除"></asp:ImageButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="lblError" runat="server"></asp:Label>
</form>
</body>
</html>
