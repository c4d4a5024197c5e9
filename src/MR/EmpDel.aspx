<%@ Page language="c#" Codebehind="EmpDel.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpDel" %>
<html>
<head><title>停用帐号</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="EmpInf.aspx">人员列表</asp:HyperLink>
停用帐号：<asp:Label id="lblEmpNum" runat="server" Text="<%# EmpTB.Rows.Count %>"></asp:Label>
<asp:DataGrid id="dgdEmpStop" runat="server" DataSource="<%# EmpTB %>" DataKeyField="EmpID" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="EmpID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="LoginID" HeaderText="登录名"></asp:BoundColumn>
<asp:BoundColumn DataField="EmpName" HeaderText="姓名"></asp:BoundColumn>
<asp:ButtonColumn CommandName="Edit" Text="复活"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:Label id="lblErr" runat="server"></asp:Label>
</form>
</body>
</html>
