<%@ Page language="c#" Codebehind="QueryInfo.cs" AutoEventWireup="false" Inherits="ralralix.Webs.OuterNet.QueryInfo" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<a href="OuterInfo.aspx">添加信息</a> <a href="HeadLine.aspx">添加头条</a><br>
栏目：<asp:DropDownList id="bigCategory" runat="server" AutoPostBack="True"><asp:ListItem>首页</asp:ListItem><asp:ListItem>信息简报</asp:ListItem><asp:ListItem>对外合作</asp:ListItem><asp:ListItem>行业管理</asp:ListItem><asp:ListItem>政策法规</asp:ListItem><asp:ListItem>服务大厅</asp:ListItem><asp:ListItem>新闻中心</asp:ListItem><asp:ListItem>机构设置</asp:ListItem><asp:ListItem>党教育活动</asp:ListItem><asp:ListItem>资质认证</asp:ListItem><asp:ListItem>双软认证</asp:ListItem><asp:ListItem>办事指南</asp:ListItem></asp:DropDownList>
<asp:DropDownList id="subCategory" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DataGrid id="Infodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Out_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="OuterInfo.aspx?outID={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Out_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:HyperLinkColumn Text="预览" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="DetailInfo.aspx?id={0}" Target="_blank"></asp:HyperLinkColumn>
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
