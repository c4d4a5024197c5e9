<%@ Page language="c#" Codebehind="Addresslist.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Helper.Addresslist" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<p>机构</p>
<asp:DataGrid id="Branchsdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns><asp:BoundColumn DataField="BranchName" HeaderText="机构名称"></asp:BoundColumn></Columns>
</asp:DataGrid>
<p>部门 <asp:DropDownList id="Branchs" runat="server" AutoPostBack="True"></asp:DropDownList></p>
<asp:DataGrid id="Departmentsdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns><asp:BoundColumn DataField="DepName" HeaderText="部门名称"></asp:BoundColumn></Columns>
</asp:DataGrid>
<p>人员 <asp:DropDownList id="Departments" runat="server" AutoPostBack="True"></asp:DropDownList></p>
<asp:DataGrid id="BaseInfsdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="EmpName" HeaderText="姓名"></asp:BoundColumn>
<asp:BoundColumn DataField="OfficeTel" HeaderText="办公电话"></asp:BoundColumn>
<asp:BoundColumn DataField="Mobile" HeaderText="手机"></asp:BoundColumn>
<asp:BoundColumn DataField="Email" HeaderText="电子邮件"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
