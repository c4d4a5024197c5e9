<%@ Page language="c#" Codebehind="ProjectList.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.PM.ProjectList" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="NewProjectButton" runat="server" Text="新建项目" OnClick="NewProjectButton_Click"></asp:Button>
<asp:LinkButton id="LinkButton1" runat="server" Visible="False"></asp:LinkButton>
<asp:DataGrid id="ProjectsGrid" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" AllowSorting="True" OnPageIndexChanged="ProjectsGrid_Page">
<Columns>
<asp:HyperLinkColumn DataTextField="Name" DataNavigateUrlField="ProjectID" DataNavigateUrlFormatString="ProjectReport.aspx?IDs={0}" HeaderText="项目" SortExpression="Name"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="ManagerName" HeaderText="项目经理" SortExpression="Manager"></asp:BoundColumn>
<asp:BoundColumn DataField="Start" HeaderText="开始日期" DataFormatString="{0:d}" SortExpression="Start"></asp:BoundColumn>
<asp:BoundColumn DataField="LaborCost" HeaderText="人工费用" SortExpression="Completion"></asp:BoundColumn>
<asp:BoundColumn DataField="TotalLabor" HeaderText="总工时" SortExpression="Duration"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
