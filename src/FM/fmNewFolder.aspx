<%@ Page language="c#" Codebehind="fmNewFolder.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.fmNewFolder" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
文件夹名称：<asp:TextBox id="txtFolderName" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFolderName" ErrorMessage="文件夹名称不能为空"></asp:RequiredFieldValidator><br>
位置：<asp:Label id="lblLocation" runat="server"></asp:Label><br>
说明：<asp:TextBox id="txtNote" runat="server"></asp:TextBox><br>
创建日期：<asp:Label id="lblCDate" runat="server"></asp:Label> 创建人：<asp:Label id="lblEName" runat="server"></asp:Label><br>
<asp:LinkButton id="cmdRightSet" runat="server" OnClick="cmdRightSet_Click" CausesValidation="False">权限设置</asp:LinkButton>
<asp:LinkButton id="cmdRightAdd" runat="server" OnClick="cmdRightAdd_Click" Visible="False" CausesValidation="False">添加权限</asp:LinkButton>
<asp:DataGrid id="dgdRight" runat="server" AutoGenerateColumns="False" Visible="False" OnDeleteCommand="dgdRight_delete">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Name" HeaderText="部门或人员"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="管理"><ItemTemplate><asp:RadioButton id="radAdmin" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Admin") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="读"><ItemTemplate><asp:RadioButton id="radRead" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Read") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="写"><ItemTemplate><asp:RadioButton id="radWrite" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Write") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Delete" Text="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:CheckBox id="chkSubFoldFileRight" runat="server" Text="子文件夹和文档使用相同权限" Visible="False"></asp:CheckBox><br>
<asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton>
<asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><asp:Label id="lblErr" runat="server"></asp:Label>
</form>
</body>
</html>
