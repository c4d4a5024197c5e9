<%@ Page language="c#" Codebehind="QueryFeedback.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.OuterNet.QueryFeedback" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
意见反馈
<asp:DataGrid id="Infodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Fee_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Fee_Title" DataNavigateUrlField="Fee_ID" DataNavigateUrlFormatString="DetailFeedBack.aspx?id={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Fee_Name" HeaderText="姓名"></asp:BoundColumn>
<asp:BoundColumn DataField="Fee_DateTime" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Delete">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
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
