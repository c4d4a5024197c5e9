<%@ Control Language="c#" AutoEventWireup="false" Codebehind="Header.ascx.cs" Inherits="ralralix.Webs.ExternalNet.Header" %>
<table width="100%">
<tr>
<td><asp:Label id="lblDate" runat="server"></asp:Label></td>
<td>
<asp:TextBox id="keys" runat="server" Width="120px"></asp:TextBox>
<asp:DropDownList id="category" runat="server">
<asp:ListItem Value="所有栏目">所有栏目</asp:ListItem>
<asp:ListItem Value="最新报道">最新报道</asp:ListItem>
<asp:ListItem Value="综合新闻">综合新闻</asp:ListItem>
<asp:ListItem Value="无线电管理">无线电管理</asp:ListItem>
<asp:ListItem Value="信息化推进">信息化推进</asp:ListItem>
<asp:ListItem Value="信息知识">信息知识</asp:ListItem>
</asp:DropDownList>
<asp:Button id="Button1" runat="server" Text="搜索" CausesValidation="False"></asp:Button>
</td>
<td>
用户名 <asp:TextBox id="username" runat="server" Width="90px"></asp:TextBox>
密码 <asp:TextBox id="password" runat="server" Width="90px" TextMode="Password"></asp:TextBox>
<asp:Button id="btnlogin" runat="server" Text="登录" CausesValidation="False"></asp:Button>
</td>
</tr>
</table>
