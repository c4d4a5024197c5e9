<%@ Page language="c#" Codebehind="ShowDepart.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.ShowDepart" %>
<html>
<body>
<asp:DataList id="dltName" runat="server" RepeatLayout="Flow">
<ItemTemplate><a href="#" onclick="window.opener.SetDepart('<%# FormName %>','<%# FieldID %>','<%# DataBinder.Eval(Container.DataItem, NameField) %>',<%# PostBack %>);window.close();return false;"><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, NameField).ToString()) %></a></ItemTemplate>
</asp:DataList><br>
<asp:HyperLink id="lnkAdd" runat="server">添加</asp:HyperLink>
</body>
</html>
