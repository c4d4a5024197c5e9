<%@ Page language="c#" Codebehind="Feedback.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.Feedback" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>意见反馈</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<p>意见反馈</p>
标题：<asp:TextBox id="Title" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="标题不能为空"></asp:RequiredFieldValidator><br>
内容：<asp:TextBox id="Content" runat="server" TextMode="MultiLine"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="内容不能为空"></asp:RequiredFieldValidator><br>
姓名：<asp:TextBox id="Name" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Name" ErrorMessage="姓名不能为空"></asp:RequiredFieldValidator><br>
电话：<asp:TextBox id="Phone" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Phone" ErrorMessage="电话不能为空"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Phone" ValidationExpression="[\d-]+" ErrorMessage="电话只能是数字"></asp:RegularExpressionValidator><br>
电子邮件：<asp:TextBox id="Email" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Email" ErrorMessage="电子邮件不能为空"></asp:RequiredFieldValidator>
<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确"></asp:RegularExpressionValidator><br>
地址：<asp:TextBox id="Address" runat="server"></asp:TextBox> 邮编：<asp:TextBox id="Zip" runat="server"></asp:TextBox><br>
<asp:Button id="Appeal" runat="server" Text="提交"></asp:Button>
<asp:Label id="Label3" runat="server"></asp:Label>
<p>信息化推进</p><asp:DataGrid id="infoPut" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid><p>信息知识</p><asp:DataGrid id="infoKnow" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
