<%@ Page language="c#" Codebehind="CreateSuggest.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.CreateSuggest" %>
<html>
<head><title>合理化建议</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p>合理化建议</p>
主题：<asp:TextBox id="Title" runat="server"></asp:TextBox><br>
内容：<asp:TextBox id="Content" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox><br>
<asp:Button id="Create" runat="server" Text="提交"></asp:Button>
<asp:DataGrid id="Suggestsdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="For_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="For_Title" DataNavigateUrlField="For_ID" DataNavigateUrlFormatString="DetailSuggest.aspx?id={0}" HeaderText="主题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="EmpName" HeaderText="提出人"></asp:BoundColumn>
<asp:BoundColumn DataField="For_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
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
