<%@ Page language="c#" Codebehind="CheckArchives.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.CheckArchives" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
待批公文
<asp:DataGrid id="archivesdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Arc_ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Arc_Title" HeaderText="标题"></asp:BoundColumn>
<asp:BoundColumn DataField="Sen_Date" HeaderText="发送日期"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Arc_HtmlPath" DataNavigateUrlFormatString="HtmlFd/{0}" Target="_blank"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="批准" DataNavigateUrlField="Arc_ID" DataNavigateUrlFormatString="CheckArchives.aspx?arcID={0}"></asp:HyperLinkColumn>
</Columns>
</asp:DataGrid>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="fist" CausesValidation="False">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" CausesValidation="False">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" CausesValidation="False">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" CausesValidation="False">尾页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
转到<asp:TextBox id="txtGoPage" runat="server" Width="30px"></asp:TextBox>页<asp:Button id="btnGo" runat="server" Text="转到" CausesValidation="False"></asp:Button>
</form>
</body>
</html>
