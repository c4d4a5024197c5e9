<%@ Page language="c#" Codebehind="ChangePassword.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.ChangePassword" %>
<html>
<body>
<form id="login" method="post" runat="server">
旧密码：<asp:TextBox id="old_password" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="LoginIDRequiredFieldValidator" runat="server" ControlToValidate="old_password" ErrorMessage="旧密码不能为空"></asp:RequiredFieldValidator><br>
新密码：<asp:TextBox id="new_password" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="LoginPasswordRequiredFieldValidator" runat="server" ControlToValidate="new_password" ErrorMessage="新密码不能为空"></asp:RequiredFieldValidator><br>
确认新密码：<asp:TextBox id="repeat_password" runat="server" TextMode="Password"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="repeat_password" ErrorMessage="请再输入一次新密码"></asp:RequiredFieldValidator>
<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="repeat_password" ControlToCompare="new_password" ErrorMessage="两次输入的新密码不一致"></asp:CompareValidator><br>
<asp:Button id="btnOK" runat="server" Text="确定" OnClick="btnOK_Click"></asp:Button>
<asp:ValidationSummary id="LogonValidationSummary" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
