<%@ Page language="c#" Codebehind="PubMsg.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Pub.PublicPage" %>
<html>
<head><title>信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<asp:Label id="lblCatg" runat="server"></asp:Label>
<asp:DataGrid id="dgContent" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:HyperLinkColumn DataTextField="pubTitle" DataNavigateUrlField="pubID" DataNavigateUrlFormatString="PubDetail.aspx?pubID={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="pubDate" HeaderText="日期"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
