<%@ Page language="c#" Codebehind="DraftArchies.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.DraftArchies" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="draftSign" runat="server"></asp:Label>
<asp:DataGrid id="archivesdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Arc_ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Arc_Title" HeaderText="标题"></asp:BoundColumn>
<asp:BoundColumn DataField="Arc_Number" HeaderText="文号"></asp:BoundColumn>
<asp:HyperLinkColumn Text="查看" DataNavigateUrlField="Arc_HtmlPath" DataNavigateUrlFormatString="HtmlFd/{0}" Target="_blank"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="修改" DataNavigateUrlField="Arc_ID" DataNavigateUrlFormatString="CreateBaseInfo.aspx?arcID={0}"></asp:HyperLinkColumn>
<asp:HyperLinkColumn Text="HTML编辑" DataNavigateUrlField="Arc_ID" DataNavigateUrlFormatString="HtmlUpdate.aspx?arcID={0}"></asp:HyperLinkColumn>
<asp:TemplateColumn><ItemTemplate>
<asp:HyperLink runat="server" Visible="<%# BlSign %>" NavigateUrl='<%# "DraftArchies.aspx?draft=true&arcID="+DataBinder.Eval(Container.DataItem,"Arc_ID") %>'>发布</asp:HyperLink>
<asp:LinkButton id="LinkButton1" runat="server" CommandName="Delete">删除</asp:LinkButton>
</ItemTemplate></asp:TemplateColumn>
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
