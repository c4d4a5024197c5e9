<%@ Page language="c#" Codebehind="SecurityFMPage.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.FM.SecurityFMPage" %>
<html>
<body>
<p><asp:Label id="lblPath" runat="server"></asp:Label></p>
<asp:HyperLink id="lnkNewFolder" runat="server">新建文件夹</asp:HyperLink>
<asp:HyperLink id="lnkNewFile" runat="server">新建文档</asp:HyperLink>
<a href="FileSearch.aspx">搜索文档</a>
<asp:DataGrid id="dgdFolder" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="名称"><ItemTemplate><a href="SecurityFMPage.aspx?Id=<%# DataBinder.Eval(Container.DataItem, "FolderID") %>">[<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "Name").ToString()) %>]</a></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="说明"><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "Note").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn HeaderText="操作"><ItemTemplate><a href="fmNewFolder.aspx?id=<%# DataBinder.Eval(Container.DataItem, "FolderID") %>&docid=<%# FolderId %>&type=-3">编辑</a>
<a href="fmSelFolder.aspx?DocId=<%# FolderId %>&FolderId=<%# DataBinder.Eval(Container.DataItem, "FolderID") %>">移动</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:DataGrid id="dgdDoc" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns>
<asp:TemplateColumn><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "Name").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "Note").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:TemplateColumn><ItemTemplate><a href="fmNewFile.aspx?did=<%# DataBinder.Eval(Container.DataItem, "DocID") %>&fid=<%# FolderId %>&type=-3">编辑</a>
<a href="fmSelFolder.aspx?DocId=<%# DataBinder.Eval(Container.DataItem, "DocID") %>&FolderId=<%# FolderId %>">移动</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</body>
</html>
