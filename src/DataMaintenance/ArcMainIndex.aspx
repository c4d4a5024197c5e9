<%@ Page language="c#" Codebehind="ArcMainIndex.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.DataMaintenance.ArcMainIndex" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Image id="Image1" runat="server" Visible="False"></asp:Image>
<asp:DropDownList id="Category" runat="server" AutoPostBack="True"><asp:ListItem>类别词</asp:ListItem><asp:ListItem>类属词</asp:ListItem><asp:ListItem>形式词</asp:ListItem></asp:DropDownList>
<asp:TextBox id="Content" runat="server"></asp:TextBox>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
<asp:DataGrid id="mainIndexdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Mai_ID" HeaderText="编号" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="Mai_Category" HeaderText="类别" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="Mai_Content" HeaderText="内容"></asp:BoundColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" ButtonType="LinkButton"></asp:EditCommandColumn>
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
