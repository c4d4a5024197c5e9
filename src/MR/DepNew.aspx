<%@ Page language="c#" Codebehind="DepNew.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.DepNew" %>
<html>
<head><title>添加部门</title></head>
<body>
<form id="Form1" method="post" runat="server">
机构：<asp:DropDownList id="lstBranch" runat="server" DataSource="<%# BraTB %>" DataTextField="BranchName" DataValueField="BranchID"></asp:DropDownList><br>
部门名称：<asp:TextBox id="txtName" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="valName" runat="server" ControlToValidate="txtName" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
负责人：<asp:TextBox id="txtManager" runat="server"></asp:TextBox> 传真：<asp:TextBox id="txtFax" runat="server"></asp:TextBox><br>
电话1：<asp:TextBox id="txtTel1" runat="server"></asp:TextBox> 电话2：<asp:TextBox id="txtTel2" runat="server"></asp:TextBox><br>
省：<asp:TextBox id="txtProvince" runat="server"></asp:TextBox> 市：<asp:TextBox id="txtCity" runat="server"></asp:TextBox> 区：<asp:TextBox id="txtDistrict" runat="server"></asp:TextBox><br>
街道：<asp:TextBox id="txtStreet" runat="server"></asp:TextBox> 邮编：<asp:TextBox id="txtPostCode" runat="server"></asp:TextBox><br>
<asp:ImageButton id="cmdSaveCon" runat="server" AlternateText="保存并继续" OnClick="cmdSaveCon_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdSaveExi" runat="server" AlternateText="保存并退出" OnClick="cmdSaveExi_Click" OnClientClick="return Page_ClientValidate();"></asp:ImageButton> <asp:ImageButton id="cmdExi" runat="server" AlternateText="退出" OnClick="cmdExi_Click" CausesValidation="False"></asp:ImageButton>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary><asp:Label id="lblErr" runat="server"></asp:Label>
</form>
</body>
</html>
