<%@ Page language="c#" Codebehind="fmNewFile.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.fmNewFile" %>
<html>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
文档名称：<asp:TextBox id="txtFileName" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFileName" ErrorMessage="文档名称不能为空"></asp:RequiredFieldValidator><br>
关键字：<asp:TextBox id="txtKeyWord" runat="server"></asp:TextBox> 说明：<asp:TextBox id="txtNote" runat="server"></asp:TextBox><br>
位置：<asp:Label id="lblFileLoc" runat="server"></asp:Label> 创建日期：<asp:Label id="lblCDate" runat="server"></asp:Label> 创建人：<asp:Label id="lblEName" runat="server"></asp:Label><br>
<asp:LinkButton id="cmdFileIco" runat="server" OnClick="cmdFileIco_Click" CausesValidation="False">文件图标</asp:LinkButton>
<div id="DIV1" runat="server" visible="false"><asp:RadioButton id="rdoOther" runat="server" GroupName="ico" Text="其他"></asp:RadioButton><asp:RadioButton id="rdoWord" runat="server" GroupName="ico" Text="Word"></asp:RadioButton><asp:RadioButton id="rdoExcel" runat="server" GroupName="ico" Text="Excel"></asp:RadioButton><asp:RadioButton id="rdoBmp" runat="server" GroupName="ico" Text="图片"></asp:RadioButton><asp:RadioButton id="rdoAccess" runat="server" GroupName="ico" Text="Access"></asp:RadioButton><asp:RadioButton id="rdoPpt" runat="server" GroupName="ico" Text="PowerPoint"></asp:RadioButton><asp:RadioButton id="rdoHtml" runat="server" GroupName="ico" Text="Html"></asp:RadioButton><asp:RadioButton id="rdoNote" runat="server" GroupName="ico" Text="文本"></asp:RadioButton><asp:RadioButton id="rdoExe" runat="server" GroupName="ico" Text="程序"></asp:RadioButton><asp:RadioButton id="rdoPdf" runat="server" GroupName="ico" Text="Pdf"></asp:RadioButton><asp:RadioButton id="rdoMedia" runat="server" GroupName="ico" Text="媒体"></asp:RadioButton><asp:RadioButton id="rdoZip" runat="server" GroupName="ico" Text="压缩"></asp:RadioButton></div>
附件：<input type="file" id="File1" runat="server"> <asp:Button id="cmdUpFile" runat="server" Text="上传" OnClick="cmdUpFile_Click" CausesValidation="False"></asp:Button>
<asp:DataGrid id="dgdFileInf" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="FileName" HeaderText="文件名"></asp:BoundColumn>
<asp:BoundColumn DataField="FileSize" HeaderText="大小"></asp:BoundColumn>
<asp:BoundColumn DataField="FileType" HeaderText="类型"></asp:BoundColumn>
<asp:HyperLinkColumn Text="下载" DataNavigateUrlField="FilePath" DataNavigateUrlFormatString=".{0}"></asp:HyperLinkColumn>
<asp:ButtonColumn CommandName="Delete" Text="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<asp:LinkButton id="cmdRightSet" runat="server" OnClick="cmdRightSet_Click" CausesValidation="False">权限设置</asp:LinkButton>
<asp:LinkButton id="cmdRightAdd" runat="server" OnClick="cmdRightAdd_Click" Visible="False" CausesValidation="False">添加权限</asp:LinkButton>
<asp:DataGrid id="dgdRight" runat="server" AutoGenerateColumns="False" Visible="False">
<Columns>
<asp:BoundColumn DataField="ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Name" HeaderText="部门或人员"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="管理"><ItemTemplate><asp:RadioButton id="radAdmin" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Admin") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="读"><ItemTemplate><asp:RadioButton id="radRead" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Read") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="写"><ItemTemplate><asp:RadioButton id="radWrite" runat="server" GroupName="right" Checked=<%# DataBinder.Eval(Container.DataItem,"Write") %>></asp:RadioButton></ItemTemplate></asp:TemplateColumn>
<asp:ButtonColumn CommandName="Delete" Text="删除"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
<br>
<asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton>
<asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><asp:Label id="lblErr" runat="server"></asp:Label>
</form>
</body>
</html>
