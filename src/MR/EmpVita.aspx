<%@ Page language="c#" Codebehind="EmpVita.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpVita" %>
<html>
<head><title>工作履历</title></head>
<body>
<form id="Form1" method="post" runat="server">
开始日期：<asp:TextBox id="txtFDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="txtFDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator>
结束日期：<asp:TextBox id="txtTDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtTDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="txtTDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator><br>
单位：<asp:TextBox id="txtCompany" runat="server"></asp:TextBox> 部门：<asp:TextBox id="txtDepName" runat="server"></asp:TextBox> 职务：<asp:TextBox id="txtPosition" runat="server"></asp:TextBox><br>
备注：<asp:TextBox id="txtNote" runat="server"></asp:TextBox><br>
<asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:Label id="lblVisaID" runat="server" Visible="False"></asp:Label>
<asp:Label id="lblEmpID" runat="server" Visible="False"></asp:Label><asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
