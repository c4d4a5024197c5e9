<%@ Page language="c#" Codebehind="AssetsMg.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.otherMg.AssetsMg" %>
<html>
<head><title>资产管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
资产管理 
<asp:LinkButton id="cmdAdd" runat="server">添加</asp:LinkButton>
<asp:ImageButton id="ImgBdel" runat="server" AlternateText="删除"></asp:ImageButton>
<asp:CheckBox id="CheckBox2" runat="server" AutoPostBack="True" Text="全选"></asp:CheckBox>
<asp:DataGrid id="dgContent" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="AssetsID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate>
<asp:CheckBox id="boxDel" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="AssetsName" HeaderText="资产名称"></asp:BoundColumn>
<asp:BoundColumn DataField="AssetsValue" HeaderText="价值"></asp:BoundColumn>
<asp:BoundColumn DataField="AssetsDate" HeaderText="购置日期"></asp:BoundColumn>
<asp:BoundColumn DataField="BranchName" HeaderText="机构"></asp:BoundColumn>
<asp:BoundColumn DataField="Department" HeaderText="部门"></asp:BoundColumn>
<asp:BoundColumn DataField="EmpName" HeaderText="使用人"></asp:BoundColumn>
<asp:BoundColumn DataField="EmpGetDate" HeaderText="领用日期"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
