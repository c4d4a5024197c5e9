<%@ Page language="c#" Codebehind="Moduleadmin.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.sysSecurity.Moduleadmin" %>
<html>
<body>
<form id="SecurityRoles" method="post" runat="server">
<asp:DataList id="FuncList" runat="server" DataKeyField="FuncID">
<ItemTemplate>
<%# DataBinder.Eval(Container.DataItem,"FuncName") %> <%# DataBinder.Eval(Container.DataItem,"FuncDescription") %>
<asp:LinkButton runat="server" CommandName="edit">编辑</asp:LinkButton>
<asp:ImageButton id="Imagebutton2" runat="server" CommandName="delete" AlternateText="删除"></asp:ImageButton>
</ItemTemplate>
</asp:DataList>
模块名称：<asp:TextBox id="FuncName" runat="server"></asp:TextBox> 说明：<asp:TextBox id="FuncDescription" runat="server"></asp:TextBox>
<asp:LinkButton id="AddFuncBtn" runat="server" OnClick="AddFuncBtn_Click">添加模块</asp:LinkButton>
</form>
</body>
</html>
