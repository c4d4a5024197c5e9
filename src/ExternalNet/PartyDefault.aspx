<%@ Page language="c#" Codebehind="PartyDefault.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.PartyDefault" %>
<%@ Register TagPrefix="uc1" TagName="Header" Src="Header.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="Footer.ascx" %>
<html>
<head><title>党建园地</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Header id="Header1" runat="server"></uc1:Header>
<a href="../Index.aspx">首页</a>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="PartyDefault.aspx">党建园地</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="PartyCategory.aspx?categ=EduActive">教育活动</asp:HyperLink>
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="PartyCategory.aspx?categ=EduFile">教育文件</asp:HyperLink>
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="PartyCategory.aspx?categ=StudyCategory">学习篇目</asp:HyperLink>
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="PartyCategory.aspx?categ=Ideas">心得体会</asp:HyperLink>
<asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="PartyCategory.aspx?categ=HeightActive">高层动态</asp:HyperLink>
<asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="PartyCategory.aspx?categ=DirectNews">各地新闻</asp:HyperLink>
<asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="PartyCategory.aspx?categ=TrancBad">反腐倡廉</asp:HyperLink>
<asp:HyperLink id="Hyperlink9" runat="server" NavigateUrl="../Index.aspx">门户首页</asp:HyperLink>
<asp:Image id="headimg" runat="server"></asp:Image> <asp:Label id="title" runat="server"></asp:Label>
<p>教育活动</p><asp:DataGrid id="eduActive" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>教育文件</p><asp:DataGrid id="eduFile" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>高层动态</p><asp:DataGrid id="Heigh" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>反腐倡廉</p><asp:DataGrid id="RedWhite" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>学习篇目</p><asp:DataGrid id="stardy" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>心得体会</p><asp:DataGrid id="Idea" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<p>各地新闻</p><asp:DataGrid id="Direct" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
