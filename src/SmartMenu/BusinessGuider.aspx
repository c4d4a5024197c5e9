<%@ Page language="c#" Codebehind="BusinessGuider.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.BusinessGuider" %>
<html>
<head><title>办事指南</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>办事指南</p>
<asp:DataGrid id="Infodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="DetailGuider.aspx?id={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Out_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn></Columns>
</asp:DataGrid>
</form>
</body>
</html>
