<%@ Page language="c#" Codebehind="EmpPic.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpPic" %>
<html>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
照片：<input type="file" id="Photo" runat="server">
<input type="submit" value="上传">
</form>
</body>
</html>
