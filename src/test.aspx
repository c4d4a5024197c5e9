<%@ Page language="c#" Codebehind="test.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.test2" %>
<%@ Register TagPrefix="my" Namespace="MyWeb" Assembly="WebControls" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<my:MyDataList id="MyDataList1" runat="server"></my:MyDataList>
<asp:DropDownList id="DropDownList1" runat="server"></asp:DropDownList>
<asp:DropDownList id="DropDownList2" runat="server"></asp:DropDownList>
<asp:TextBox id="TextBox1" runat="server"></asp:TextBox>
<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="TextBox1" Operator="DataTypeCheck" Type="Integer" ErrorMessage="请输入数字"></asp:CompareValidator>
<cal:Calendar id="Calendar1" runat="server"></cal:Calendar><br>
验证码：<asp:TextBox id="valdate" runat="server" ReadOnly="True"></asp:TextBox>
输入验证码：<asp:TextBox id="TextBox2" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="TextBox2" ErrorMessage="请输入验证码"></asp:RequiredFieldValidator>
<asp:Button id="Button1" runat="server" Text="确定"></asp:Button>
<asp:Label id="Label1" runat="server"></asp:Label>
</form>
</body>
</html>
