<%@ Page language="c#" Codebehind="UserLog.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.UserLog" %>
<html>
<body>
<form id="userlog" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<asp:CheckBox id="CheckBox2" runat="server" Text="全选" AutoPostBack="True" OnCheckedChanged="CheckBox2_CheckedChanged"></asp:CheckBox>
<asp:ImageButton id="ImgBdel" runat="server" AlternateText="删除" OnClick="ImgBdel_Click"></asp:ImageButton>
<asp:DataGrid id="DataGridLogininfo" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" DataKeyField="LogID">
<Columns>
<asp:TemplateColumn><ItemTemplate>
<asp:CheckBox id="chk" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="number" HeaderText="序号"></asp:BoundColumn>
<asp:BoundColumn DataField="UserName" HeaderText="登录名"></asp:BoundColumn>
<asp:BoundColumn DataField="LoginTime" HeaderText="时间"></asp:BoundColumn>
<asp:BoundColumn DataField="IsLogin" HeaderText="成功"></asp:BoundColumn>
<asp:BoundColumn DataField="IP" HeaderText="IP"></asp:BoundColumn>
<asp:BoundColumn DataField="Message" HeaderText="信息"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</asp:Panel>
</form>
</body>
</html>
