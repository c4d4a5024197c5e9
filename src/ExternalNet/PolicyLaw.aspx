<%@ Page language="c#" Codebehind="PolicyLaw.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.PolicyLaw" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>政策法规</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<p>信息化政策法规</p><asp:DataList id="DataList1" runat="server"><ItemTemplate><a href='DetailPL.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Law_ID") %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Law_Name")) %></a></ItemTemplate></asp:DataList>
<p>电子产品制造业</p><asp:DataList id="DataList2" runat="server"><ItemTemplate><a href='DetailPL.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Law_ID") %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Law_Name")) %></a></ItemTemplate></asp:DataList>
<p>软件业法规</p><asp:DataList id="DataList3" runat="server"><ItemTemplate><a href='DetailPL.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Law_ID") %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Law_Name")) %></a></ItemTemplate></asp:DataList>
<p>无线电管理</p><asp:DataList id="DataList4" runat="server"><ItemTemplate><a href='DetailPL.aspx?id=<%# DataBinder.Eval(Container.DataItem,"Law_ID") %>'><%# FormatIntro(DataBinder.Eval(Container.DataItem,"Law_Name")) %></a></ItemTemplate></asp:DataList>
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
