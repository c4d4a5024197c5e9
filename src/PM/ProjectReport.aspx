<%@ Page language="c#" Codebehind="ProjectReport.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.PM.ProjectReport" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="BackLink" runat="server" NavigateUrl="ProjectList.aspx">返回项目列表</asp:HyperLink>
<asp:Label id="NoData" runat="server" Visible="False">没有项目数据</asp:Label>
<asp:DataList id="ProjectList" runat="server">
<ItemTemplate>
<h4><%# DataBinder.Eval(Container.DataItem,"Name") %>（<%# DataBinder.Eval(Container.DataItem,"ManagerName") %>，<%# DataBinder.Eval(Container.DataItem,"TotalLabor") %> 小时）</h4>
<asp:DataList runat="server" DataSource='<%# ListCategory((int)DataBinder.Eval(Container.DataItem,"ProjectID")) %>'>
<ItemTemplate>
<%# DataBinder.Eval(Container.DataItem,"Name") %>：<%# DataBinder.Eval(Container.DataItem,"Duration") %> 小时
<asp:Repeater runat="server" DataSource='<%# ListTimeEntries((int)DataBinder.Eval(Container.DataItem,"CategoryID")) %>'>
<ItemTemplate><br><%# DataBinder.Eval(Container.DataItem,"EntryDate","{0:d}") %> <%# DataBinder.Eval(Container.DataItem,"UserName") %> <%# DataBinder.Eval(Container.DataItem,"Duration") %> <%# DataBinder.Eval(Container.DataItem,"Description") %></ItemTemplate>
</asp:Repeater>
</ItemTemplate>
</asp:DataList>
</ItemTemplate>
</asp:DataList>
<asp:HyperLink id="BackLink2" runat="server" NavigateUrl="ProjectList.aspx">返回项目列表</asp:HyperLink>
</form>
</body>
</html>
