<%@ Page language="c#" Codebehind="Default.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs._Default" %>
<html>
<head><title>办公自动化系统</title></head>
<frameset rows="60,*,30" border="0">
<frame name="header" src="Header.aspx" scrolling="no">
<frameset cols="150,*,200">
<frame name="left" src="left.aspx">
<frame name="main" src="Main.aspx">
<frame name="right" src="Right.aspx">
</frameset>
<frame name="footer" src="Footer.aspx" scrolling="no">
</frameset>
</html>
