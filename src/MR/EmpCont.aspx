<%@ Page language="c#" Codebehind="EmpCont.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpCont" %>
<html>
<head><title>劳动合同</title></head>
<body>
<form id="Form1" method="post" runat="server">
合同类型：<asp:DropDownList id="dropCate" runat="server"><asp:ListItem>固定期限</asp:ListItem><asp:ListItem>无固定期限</asp:ListItem><asp:ListItem>临时</asp:ListItem></asp:DropDownList>
状态：<asp:DropDownList id="dropStatus" runat="server"><asp:ListItem>有效</asp:ListItem><asp:ListItem>终止</asp:ListItem></asp:DropDownList><br>
开始日期：<asp:TextBox id="txtFDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="txtFDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="txtFDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator>
结束日期：<asp:TextBox id="txtTDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="txtTDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="txtTDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator><br>
职级：<asp:TextBox id="txtPosiLevl" runat="server"></asp:TextBox> 薪级：<asp:TextBox id="txtSalaLevl" runat="server"></asp:TextBox> 年薪：<asp:TextBox id="txtAnnSala" runat="server"></asp:TextBox><br>
备注：<asp:TextBox id="txtNote" runat="server"></asp:TextBox><br>
<asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:Label id="lblConID" runat="server" Visible="False"></asp:Label>
<asp:Label id="lblEmpID" runat="server" Visible="False"></asp:Label><asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
