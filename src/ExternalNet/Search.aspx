<%@ Page language="c#" Codebehind="Search.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.Search" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<h3>搜索：<asp:Label id="Label1" runat="server"></asp:Label></h3>
<asp:DataGrid id="InfoTable" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ModulInfo.aspx?id={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Out_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn></Columns>
</asp:DataGrid>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="fist" CausesValidation="False">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" CausesValidation="False">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" CausesValidation="False">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" CausesValidation="False">尾页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
转到<asp:TextBox id="txtGoPage" runat="server" Width="30px"></asp:TextBox>页<asp:Button id="btnGo" runat="server" Text="转到" CausesValidation="False"></asp:Button>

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
