<%@ Page language="c#" Codebehind="Service.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.Service" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>服务大厅</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<p>办事指南</p><asp:DataList id="guider" runat="server"><ItemTemplate><a href='../SmartMenu/DetailGuider.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Out_ID") %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Out_Title")) %></a></ItemTemplate></asp:DataList>
<p>下载中心</p><asp:DataList id="downcenter" runat="server"><ItemTemplate><a href='../SmartMenu/Download.aspx?file=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"Dow_FileName").ToString()) %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Dow_Name")) %></a></ItemTemplate></asp:DataList>
<p>综合新闻</p><asp:DataGrid id="UnInfo" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>最新报道</p><asp:DataGrid id="NewsRep" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
