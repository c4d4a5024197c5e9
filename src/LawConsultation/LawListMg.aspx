<%@ Page language="c#" Codebehind="LawListMg.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.LawConsultation.LawListMg" %>
<html>
<head><title>法律法规</title></head>
<body>
<form id="Form1" method="post" runat="server">
<a href="LawBaseInfo.aspx">添加法律法规</a>
类型：<asp:DropDownList id="Law_Category" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DataGrid id="Lawdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Law_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Law_Name" DataNavigateUrlField="Law_ID" DataNavigateUrlFormatString="LawBaseInfo.aspx?lawID={0}" HeaderText="名称"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Law_PubDepartment" HeaderText="发布部门"></asp:BoundColumn>
<asp:BoundColumn DataField="Law_PubDate" HeaderText="发布日期" DataFormatString="{0:d}"></asp:BoundColumn>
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
