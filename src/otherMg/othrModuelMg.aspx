<%@ Page language="c#" Codebehind="othrModuelMg.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.otherMg.othrModuelMg" %>
<html>
<head><title>其他信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
  <asp:Label id="lblCatg" runat="server"></asp:Label>
<asp:LinkButton id="cmdAdd" runat="server">添加</asp:LinkButton>
<asp:ImageButton id="ImgBdel" runat="server" AlternateText="删除"></asp:ImageButton>
<asp:CheckBox id="CheckBox2" runat="server" AutoPostBack="True" Text="全选"></asp:CheckBox>
<asp:DataGrid id="dgContent" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="othrID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate>
<asp:CheckBox id="boxDel" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="othrTitle" DataNavigateUrlField="othrID" DataNavigateUrlFormatString="CarModDetail.aspx?othrID={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="othrDate" HeaderText="日期"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
