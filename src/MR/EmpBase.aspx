<%@ Page language="c#" Codebehind="EmpBase.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpBase" %>
<html>
<head><title>人员基本信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="cmdMr3" runat="server" AlternateText="基本信息" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMR31" runat="server" AlternateText="个人信息" OnClick="cmdMR31_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr32" runat="server" AlternateText="福利信息" OnClick="cmdMr32_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr33" runat="server" AlternateText="学历信息" OnClick="cmdMr33_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr34" runat="server" AlternateText="工作履历" OnClick="cmdMr34_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr35" runat="server" AlternateText="档案信息" OnClick="cmdMr35_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr36" runat="server" AlternateText="劳动合同" OnClick="cmdMr36_Click" CausesValidation="False"></asp:ImageButton><br>
<img id="lnkEmpPic" runat="server" width="90"> <asp:LinkButton id="cmdAddPic" runat="server" OnClick="cmdAddPic_Click">上传照片</asp:LinkButton><br>
登录名：<asp:TextBox id="txtLoginid" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtLoginid" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
姓名：<asp:TextBox id="txtName" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
性别：<asp:RadioButtonList id="EmpSex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">女</asp:ListItem><asp:ListItem>男</asp:ListItem></asp:RadioButtonList>
编号：<asp:TextBox id="txtEmpcode" runat="server"></asp:TextBox><br>
电子邮件：<asp:TextBox id="txtEmail" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="Re1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确"></asp:RegularExpressionValidator><br>
办公电话：<asp:TextBox id="txtOfficetel" runat="server"></asp:TextBox> 传真：<asp:TextBox id="txtOfficefax" runat="server"></asp:TextBox> 手机：<asp:TextBox id="txtMobile" runat="server"></asp:TextBox><br>
机构：<asp:DropDownList id="dropBranch" runat="server" AutoPostBack="True" DataSource="<%# BraTB %>" DataTextField="BranchName" DataValueField="BranchID" OnSelectedIndexChanged="dropBranch_SelectedIndexChanged"></asp:DropDownList><asp:RequiredFieldValidator id="valBranch" runat="server" ControlToValidate="dropBranch" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
部门：<asp:DropDownList id="dropDep" runat="server" DataSource="<%# DepTB %>" DataTextField="DepName" DataValueField="DepID"></asp:DropDownList><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="dropDep" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
职务：<asp:DropDownList id="dropPosition" runat="server" DataSource="<%# PositionLst %>"></asp:DropDownList><br>
<asp:ImageButton id="cmdSaveCon" runat="server" AlternateText="保存" OnClick="cmdSaveCon_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存并退出" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:Label id="lblEmpID" runat="server" Visible="False"></asp:Label><asp:Label id="lblErr" runat="server"></asp:Label>
<asp:ValidationSummary id="valSum" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
