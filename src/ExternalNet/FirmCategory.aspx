<%@ Page language="c#" Codebehind="FirmCategory.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.FirmCategory" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>机构</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<h3><asp:Label id="Label1" runat="server"></asp:Label></h3>
<table id="Table2" runat="server"><tr><td></td></tr></table>
<p>信息化推进</p><asp:DataGrid id="infoPut" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid><p>信息知识</p><asp:DataGrid id="infoKnow" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
