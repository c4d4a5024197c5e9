<%@ Page language="c#" Codebehind="HeadLine.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.OuterNet.HeadLine" ValidateRequest="false" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<asp:Label id="Label1" runat="server">添加头条</asp:Label><br>
栏目：<asp:DropDownList id="subcateg" runat="server"><asp:ListItem>最新报道</asp:ListItem><asp:ListItem>教育活动</asp:ListItem></asp:DropDownList><br>
标题：<asp:TextBox id="Title" runat="server" Width="400px"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Title" ErrorMessage="标题不能为空"></asp:RequiredFieldValidator><br>
副标题：<asp:TextBox id="SubTitle" runat="server"></asp:TextBox><br>
来源：<asp:TextBox id="Origin" runat="server"></asp:TextBox> 网址：<asp:TextBox id="NetAddress" runat="server"></asp:TextBox><br>
内容：<br><ftb:FreeTextBox id="Content" runat="server"></ftb:FreeTextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator2" runat="server" ControlToValidate="Origin" Enabled="False"></asp:RequiredFieldValidator>
<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="NetAddress" Enabled="False"></asp:RequiredFieldValidator><br>
图片：<input type="file" id="UpImage" runat="server"><br>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
</form>
</body>
</html>
