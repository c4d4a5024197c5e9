<%@ Page language="c#" Codebehind="ShowInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Pub.ShowInfo" %>
<html>
<head><title>信息管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<asp:Label id="lblCatg" runat="server"></asp:Label>
<asp:LinkButton id="cmdAdd" runat="server">添加</asp:LinkButton>
<asp:ImageButton id="ImgBdel" runat="server" AlternateText="删除"></asp:ImageButton>
<asp:CheckBox id="CheckBox2" runat="server" AutoPostBack="True" Text="全选"></asp:CheckBox>
<asp:DataGrid id="dgContent" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="pubID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate>
<asp:CheckBox id="boxDel" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:HyperLinkColumn DataTextField="pubTitle" DataNavigateUrlField="pubID" DataNavigateUrlFormatString="PubDetail.aspx?pubID={0}" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="pubDate" HeaderText="日期"></asp:BoundColumn>
<asp:BoundColumn DataField="pubClick" HeaderText="点击"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="编辑"><ItemTemplate>
<a href='PubInfo.aspx?pubID=<%# DataBinder.Eval(Container.DataItem,"pubID") %>&catgName=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"pubCatg").ToString()) %>'>编辑</a>
</ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
