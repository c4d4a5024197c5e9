<%@ Page language="c#" Codebehind="DetailSuggest.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.DetailSuggest" %>
<html>
<head><title>合理化建议</title></head>
<body>
<form id="Form1" method="post" runat="server">
<h3><asp:Label id="fmTitle" runat="server"></asp:Label></h3>
提出人：<asp:Label id="fmName" runat="server"></asp:Label> 日期：<asp:Label id="frDate" runat="server"></asp:Label>
<asp:Table id="ShowContent" runat="server"><asp:TableRow><asp:TableCell></asp:TableCell></asp:TableRow></asp:Table>
<p>回复</p>
<asp:DataList id="returndg" runat="server"><ItemTemplate>
<%# GetEmpName(DataBinder.Eval(Container.DataItem,"Ret_UserID")) %> <%# DataBinder.Eval(Container.DataItem,"Ret_Date","{0:d}") %>：<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"Ret_Content").ToString()) %>
</ItemTemplate></asp:DataList>
<asp:TextBox id="content" runat="server" TextMode="MultiLine"></asp:TextBox>
<asp:Button id="Create" runat="server" Text="回复"></asp:Button>
</form>
</body>
</html>
