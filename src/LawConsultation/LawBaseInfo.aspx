<%@ Page language="c#" Codebehind="LawBaseInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.LawConsultation.LawBaseInfo" ValidateRequest="false" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<head><title>法律法规</title></head>
<body>
<form id="Form1" method="post" runat="server">
名称：<asp:TextBox id="Law_Name" runat="server" Width="400px"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Law_Name" ErrorMessage="名称不能为空"></asp:RequiredFieldValidator><br>
副标题：<asp:TextBox id="Law_Title" runat="server"></asp:TextBox>
类型：<asp:DropDownList id="Law_Category" runat="server"></asp:DropDownList><br>
发布部门：<asp:TextBox id="Law_PubDepartment" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Law_PubDepartment" ErrorMessage="发布部门不能为空"></asp:RequiredFieldValidator>
发布日期：<cal:Calendar id="Law_PubDate" runat="server"></cal:Calendar>
<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="Law_Category" ErrorMessage="请选择类型"></asp:RequiredFieldValidator><br>
内容：<br><ftb:FreeTextBox id="Law_Content" runat="server"></ftb:FreeTextBox><br>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
<asp:Button id="Update" runat="server" Text="修改"></asp:Button>
</form>
</body>
</html>
