<%@ Page language="c#" Codebehind="PartyCategory.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ExternalNet.PartyCategory" %>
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
<h3><asp:Label id="Label1" runat="server"></asp:Label></h3>
<asp:DataGrid id="InfoTable" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Out_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn></Columns>
</asp:DataGrid>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="fist" CausesValidation="False">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" CausesValidation="False">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" CausesValidation="False">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" CausesValidation="False">尾页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
转到<asp:TextBox id="txtGoPage" runat="server" Width="30px"></asp:TextBox>页<asp:Button id="btnGo" runat="server" Text="转到" CausesValidation="False"></asp:Button>

<p>高层动态</p><asp:DataGrid id="Heigh" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid><p>反腐倡廉</p><asp:DataGrid id="RedWhite" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid>
<uc1:Footer id="Footer1" runat="server"></uc1:Footer>
</form>
</body>
</html>
