<%@ Page language="c#" Codebehind="PartyDetails.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.PartyDetails" %>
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
<h3><asp:Label id="title" runat="server"></asp:Label></h3>
<asp:Label id="subTitle" runat="server"></asp:Label><br>
来源：<asp:Label id="Origin" runat="server"></asp:Label> 网址：<asp:Label id="netAddress" runat="server"></asp:Label>
发布日期：<asp:Label id="pubDate" runat="server"></asp:Label> 点击：<asp:Label id="click" runat="server"></asp:Label>
<table id="Table4" runat="server"><tr><td></td></tr></table>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
