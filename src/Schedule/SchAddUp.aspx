<%@ Page language="c#" Codebehind="SchAddUp.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Schedule.SchAddUp" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
主题：<asp:TextBox id="txtSubject" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="valSubject" runat="server" ControlToValidate="txtSubject" ErrorMessage="主题不能为空"></asp:RequiredFieldValidator><br>
日期：<asp:TextBox id="txtDate" runat="server"></asp:TextBox> 时间：<asp:TextBox id="txtTime" runat="server" Text="09:00"></asp:TextBox>
<asp:CustomValidator id="valDate" runat="server" ErrorMessage="日期或时间不对"></asp:CustomValidator><br>
内容：<asp:TextBox id="txtContent" runat="server" TextMode="MultiLine"></asp:TextBox><br>
<asp:Button id="btnSave" runat="server" Text="保存"></asp:Button>
</form>
</body>
</html>
