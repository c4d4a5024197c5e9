<%@ Page language="c#" Codebehind="EmpMr31.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpMr31" %>
<html>
<head><title>个人信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="cmdMr3" runat="server" AlternateText="基本信息" OnClick="cmdMr3_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMR31" runat="server" AlternateText="个人信息" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr32" runat="server" AlternateText="福利信息" OnClick="cmdMr32_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr33" runat="server" AlternateText="学历信息" OnClick="cmdMr33_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr34" runat="server" AlternateText="工作履历" OnClick="cmdMr34_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr35" runat="server" AlternateText="档案信息" OnClick="cmdMr35_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr36" runat="server" AlternateText="劳动合同" OnClick="cmdMr36_Click" CausesValidation="False"></asp:ImageButton><br>
省：<asp:TextBox id="txtProvince" runat="server"></asp:TextBox> 市：<asp:TextBox id="txtCity" runat="server"></asp:TextBox> 区：<asp:TextBox id="txtDistrict" runat="server"></asp:TextBox><br>
街道：<asp:TextBox id="txtStreet" runat="server"></asp:TextBox> 邮编：<asp:TextBox id="txtPostCode" runat="server"></asp:TextBox><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="txtPostCode" ValidationExpression="\d{6}" ErrorMessage="邮编为6位数字"></asp:RegularExpressionValidator><br>
出生日期：<asp:TextBox id="txtBirthDay" runat="server"></asp:TextBox><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="txtBirthDay" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator> 身份证号：<asp:TextBox id="txtIDCardNo" runat="server"></asp:TextBox><br>
民族：<asp:TextBox id="txtNation" runat="server"></asp:TextBox> 籍贯：<asp:TextBox id="txtNaPlace" runat="server"></asp:TextBox> 政治面貌：<asp:TextBox id="txtParty" runat="server"></asp:TextBox><br>
电话1：<asp:TextBox id="txtTel1" runat="server"></asp:TextBox> 电话2：<asp:TextBox id="txtTel2" runat="server"></asp:TextBox><br>
备注：<asp:TextBox id="txtPersNote" runat="server"></asp:TextBox><br>
<asp:ImageButton id="cmdSaveCon" runat="server" AlternateText="保存" OnClick="cmdSaveCon_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存并退出" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:Label id="lblEmpID" runat="server" Visible="False"></asp:Label><asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
