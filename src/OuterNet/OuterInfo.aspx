<%@ Page language="c#" Codebehind="OuterInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.OuterNet.OuterInfo" ValidateRequest="false" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
栏目：<asp:DropDownList id="bigCategory" runat="server" AutoPostBack="True" CausesValidation="False"><asp:ListItem>首页</asp:ListItem><asp:ListItem>信息简报</asp:ListItem><asp:ListItem>对外合作</asp:ListItem><asp:ListItem>行业管理</asp:ListItem><asp:ListItem>政策法规</asp:ListItem><asp:ListItem>服务大厅</asp:ListItem><asp:ListItem>新闻中心</asp:ListItem><asp:ListItem>机构设置</asp:ListItem><asp:ListItem>党教育活动</asp:ListItem><asp:ListItem>资质认证</asp:ListItem><asp:ListItem>双软认证</asp:ListItem><asp:ListItem>办事指南</asp:ListItem></asp:DropDownList>
<asp:DropDownList id="subCategory" runat="server"></asp:DropDownList>
<asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="subCategory" ErrorMessage="请选择栏目"></asp:RequiredFieldValidator><br>
标题：<asp:TextBox id="Title" runat="server" Width="400px"></asp:TextBox>
<asp:RequiredFieldValidator id="Requiredfieldvalidator1" runat="server" ControlToValidate="Title" ErrorMessage="标题不能为空"></asp:RequiredFieldValidator><br>
副标题：<asp:TextBox id="SubTitle" runat="server"></asp:TextBox><br>
来源：<asp:TextBox id="Origin" runat="server"></asp:TextBox> 网址：<asp:TextBox id="NetAddress" runat="server"></asp:TextBox><br>
内容：<br><ftb:FreeTextBox id="Content" runat="server"></ftb:FreeTextBox><br>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
<asp:Button id="Update" runat="server" Text="修改"></asp:Button>
</form>
</body>
</html>
