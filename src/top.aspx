<%@ Page language="c#" Codebehind="top.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.top" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:DataList id="dltTab" runat="server" RepeatDirection="Horizontal" ItemStyle-Wrap="False">
<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem,"url") %>' target="content"><%# DataBinder.Eval(Container.DataItem,"name") %></a></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
