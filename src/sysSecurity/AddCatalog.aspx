<%@ Page language="c#" Codebehind="AddCatalog.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.AddCatalog" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
一级代码：<asp:TextBox id="tabid" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="tabid" ErrorMessage="一级代码不能为空"></asp:RequiredFieldValidator><br>
二级代码：<asp:TextBox id="indexid" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="indexid" ErrorMessage="二级代码不能为空"></asp:RequiredFieldValidator><br>
名称：<asp:TextBox id="name" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="name" ErrorMessage="名称不能为空"></asp:RequiredFieldValidator><br>
说明：<asp:TextBox id="description" runat="server"></asp:TextBox><br>
地址：<asp:TextBox id="url" runat="server"></asp:TextBox><br>
<asp:ImageButton id="cmdSaveCon" runat="server" AlternateText="保存并继续" OnClick="cmdSaveCon_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存并退出" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExi" runat="server" AlternateText="退出" OnClick="cmdExi_Click" CausesValidation="False"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><asp:Label id="lblErr" runat="server"></asp:Label>
</form>
</body>
</html>
