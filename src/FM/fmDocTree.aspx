<%@ Page language="c#" Codebehind="fmDocTree.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.fmDocTree" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<iewc:TreeView id="TvwDoc" runat="server"></iewc:TreeView>
</form>
</body>
</html>
