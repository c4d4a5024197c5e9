<%@ Page language="c#" Codebehind="MaintenanceDepartment.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.MaintenanceDepartment" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Image id="Image1" runat="server" Visible="False"></asp:Image>
机关名称：<asp:TextBox id="txtName" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="机关名称不能为空"></asp:RequiredFieldValidator>
<asp:Button id="Button1" runat="server" Text="添加"></asp:Button>
<asp:DataGrid id="dgDepartment" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="Dep_ID" HeaderText="编号" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="Dep_Name" HeaderText="机关名称"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" ButtonType="LinkButton" CausesValidation="False"></asp:EditCommandColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
