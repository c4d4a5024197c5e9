<%@ Page language="c#" Codebehind="FileManage.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.FileManage" %>
<html>
<head><title>文档管理</title></head>
<frameset id="Frameset1" cols="200,*" runat="server">
<frame name="frmTree" src="fmDocTree.aspx">
<frame name="frmEditor" src="SecurityFMPage.aspx">
</frameset>
</html>
