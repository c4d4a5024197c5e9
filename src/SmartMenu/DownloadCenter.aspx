<%@ Page language="c#" Codebehind="DownloadCenter.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.DownloadCenter" %>
<html>
<head><title>上传文件</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
文件类型：<asp:DropDownList id="Category" runat="server"></asp:DropDownList>
<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Category" ErrorMessage="请选择文件类型"></asp:RequiredFieldValidator><br>
名称：<asp:TextBox id="Name" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Name" ErrorMessage="名称不能为空"></asp:RequiredFieldValidator><br>
简介：<asp:TextBox id="Introduction" runat="server" TextMode="MultiLine"></asp:TextBox><br>
文件：<input type="file" id="fileUpload" runat="server">
<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="fileUpload" ErrorMessage="请选择文件"></asp:RequiredFieldValidator><br>
<asp:Button id="Create" runat="server" Text="上传"></asp:Button>
<asp:Label id="StatusMessage" runat="server" Visible="False"></asp:Label>
</form>
</body>
</html>
